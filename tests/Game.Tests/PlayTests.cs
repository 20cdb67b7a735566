/*
 * Plays levels under a test host, faking contact by sending trigger messages and stepping frames.
 * Die keeps putting a spike on the player until the fail panel opens. Win collects stars and
 * touches the level end, and Saved reads level progress back out of the stored data. The tests
 * cover where the chosen character starts, the HUD labels, save me and checkpoints, what a win
 * stores, a jump and a moving platform.
 */
using System.Collections.Generic;
using System.Linq;
using Evtador.Data;
using jalriNor.Excel;
using jalriNor.Unity;
using LitJson;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class PlayTests : LevelPlayScene
    {
        // A spike under the player hits it each time its blink ends, until the fail panel opens.
        private static void Die(GameObject spike)
        {
            // At most 20 hits, each after 2.1 seconds, with the spike moved onto the player first
            // since save me can move the player.
            for (int hits = 0; hits < 20 && GameObject.Find(Anchor + "/failpanel") == null; hits++)
            {
                Host.Run(2.1f);
                spike.transform.position = GameObject.Find("player").transform.position;
                Touch(spike);
                Host.Step();
            }
        }

        [Fact]
        public void LevelLoaderPlacesTheChosenCharacterAtTheStartWithItsHead()
        {
            GameAttribute.instance.setInt(GameAttribute.DataType.currentCharacter, 2);
            LoadLevel("level3");
            GameObject player = GameObject.Find("player");
            Assert.Equal(new Vector3(2, 0, 3), player.transform.position);
            // Character 2 is the one shown, and its level label reads 8, the lv of the second
            // entry in a new profile's characters.
            Assert.Equal(new[] { false, true, false }, new[] { 1, 2, 3 }.Select(i => GameObject.Find(Title + "/game（normal)_character" + i + "_head_bg") != null));
            Assert.Equal("8", Text(Title + "/game（normal)_character_level_bg/game（normal)_character_level_txt"));

            // Tutorial1 leaves a single object named player and shows character 3's head, not the
            // chosen character 2.
            LoadLevel("Tutorial1");
            Assert.Single(GameObject.FindGameObjectsWithTag("player"), p => p.name == "player");
            Assert.NotNull(GameObject.Find(Title + "/game（normal)_character3_head_bg"));
            Assert.Null(GameObject.Find(Title + "/game（normal)_character2_head_bg"));
        }

        [Fact]
        public void LevelHudShowsHealthCoinsAndHitsAndSaveMeCostsFiveGems()
        {
            GameAttribute attribute = SingletonObject<GameAttribute>.instance;
            attribute.setInt(GameAttribute.DataType.currentCharacter, 2);
            attribute.setInt(GameAttribute.DataType.gem, 9);
            LoadLevel("level3");
            Assert.Equal("130/130", Text(Health));
            Assert.Equal("3", Text(Hud + "/game（normal)_item1_button/game（normal)_item1_count_txt"));

            GameObject coin1 = Item<CoinScript>("coin1"), coin2 = Item<CoinScript>("coin2"), spike = Item<SpikeSpikeScript>("spike");
            Host.Step();
            Touch(coin1);
            Touch(coin2);
            Touch(spike);
            Touch(spike);
            // Two coins make 2 on the money label, and health drops to 114 of 130, so the hp
            // progress fill is 114 / 130, about 0.877.
            Host.Run(1);
            Assert.Equal("2", Text(Title + "/game（normal)_game_money_number_txt"));
            Assert.Equal("114/130", Text(Health));
            Assert.Equal(114f / 130, GameObject.Find(Title + "/game（normal)_hp_bg/game（normal)_hp_progress").GetComponent<UISprite>().fillAmount, 3);

            // Dying opens the fail panel and hides the Jump button. Paying 5 of the 9 gems to
            // continue leaves 4, refills health, closes the panel, brings back Jump and puts the
            // player at the level's start point.
            Die(spike);
            Assert.Equal("0/130", Text(Health));
            Assert.NotNull(GameObject.Find(Anchor + "/failpanel"));
            Assert.Null(GameObject.Find(Hud + "/Jump"));

            Click(Anchor + "/failpanel/fail_continue_button");
            Host.Step();
            Assert.Equal(4, attribute.getInt(GameAttribute.DataType.gem));
            Assert.Equal("130/130", Text(Health));
            Assert.Null(GameObject.Find(Anchor + "/failpanel"));
            Assert.NotNull(GameObject.Find(Hud + "/Jump"));
            Assert.Equal(GameObject.Find("LevelController/startPoint").transform.position, GameObject.Find("player").transform.position);

            // with fewer than 5 gems the fail panel stays
            Die(spike);
            Click(Anchor + "/failpanel/fail_continue_button");
            Host.Step();
            Assert.Equal(4, attribute.getInt(GameAttribute.DataType.gem));
            Assert.Equal("0/130", Text(Health));
            Assert.NotNull(GameObject.Find(Anchor + "/failpanel"));
        }

        [Fact]
        public void SaveMeReturnsToTheLastCheckpointPassed()
        {
            SingletonObject<GameAttribute>.instance.setInt(GameAttribute.DataType.gem, 5);
            LoadLevel("level3");
            GameObject spike = Item<SpikeSpikeScript>("spike");
            RespawnScript checkpoint = Item<RespawnScript>("checkpoint").GetComponent<RespawnScript>();
            // The checkpoint sits at z 10 and its respawn point at z 12. The player enters at z 9
            // and leaves at z 11, passing it, so save me then puts the player on the point.
            checkpoint.transform.position = new Vector3(0, 0, 10);
            checkpoint.point = Add("items/checkpoint/point");
            checkpoint.point.transform.position = new Vector3(0, 0, 12);
            Collider trigger = GameObject.Find("player/trigger").GetComponent<Collider>();
            Transform player = GameObject.Find("player").transform;
            player.position = new Vector3(0, 0, 9);
            checkpoint.SendMessage("OnTriggerEnter", trigger);
            player.position = new Vector3(0, 0, 11);
            checkpoint.SendMessage("OnTriggerExit", trigger);

            Die(spike);
            Click(Anchor + "/failpanel/fail_continue_button");
            Host.Step();
            Assert.Equal(new Vector3(0, 0, 12), player.position);
        }

        private static LevelData Saved(int level)
        {
            // The levels row holds a JSON array of all levels in order, so level 3 is at index 2.
            string levels = Model.Instance.dataModel.SelectAll<MarioAttribute>().Single(a => a.id == "levels").value;
            return new LevelData().init(JsonMapper.ToObject(levels)[level - 1]);
        }

        private static void Win(int stars)
        {
            Play("level3");
            for (int i = 0; i < stars; i++)
            {
                Touch(Item<StarScript>("star"));
                Host.Run(1.1f);
            }
            Touch(Item<LevelEndScript>("end"));
            Host.Step();
        }

        [Fact]
        public void WinUnlocksTheNextLevelAndKeepsTheBestStarCount()
        {
            // Two stars give 120 coins on the success panel and show the first two of its three
            // star icons. Level 3 is stored as passed with 2 stars, level 4 unlocked and level 5
            // still locked.
            Win(2);
            Assert.Equal("120", Text(Anchor + "/successpanel/success_money_number_txt"));
            Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(i => GameObject.Find(Anchor + "/successpanel/success_star" + i) != null));
            Assert.Equal(new[] { 1, 2 }, new[] { Saved(3).isPassed, Saved(3).starCount });
            Assert.Equal(1, Saved(4).isUnlock);
            Assert.Equal(0, Saved(5).isUnlock);

            // The best star count is kept: a later win with 1 star leaves 2, and one with 3 raises
            // it to 3.
            Win(1);
            Assert.Equal(2, Saved(3).starCount);
            Win(3);
            Assert.Equal(3, Saved(3).starCount);
        }

        [Fact]
        public void JumpButtonLiftsThePlayerAndItLandsAgain()
        {
            LoadLevel("level3");
            GameObject player = GameObject.Find("player");
            UICamera ui = GameObject.Find("UI Root/Camera").GetComponent<UICamera>();
            ui.Press(GameObject.Find(Hud + "/Jump"), Vector2.zero);
            Host.Step();
            ui.Release();
            float top = 0;
            // Steps until the player has risen and come back to y 0, at most 600 frames, keeping
            // the highest y reached.
            for (int frame = 0; frame < 600 && (top == 0 || player.transform.position.y > 0); frame++)
            {
                Host.Step();
                top = Mathf.Max(top, player.transform.position.y);
            }
            Assert.True(top > 1, "jumped to " + top);
            Host.Run(1.5f);
            Assert.Equal(0, player.transform.position.y, 3);
            Assert.True(player.GetComponent<CharacterController>().isGrounded);
            Assert.True(player.GetComponent<Animation>().IsPlaying("idle"));
        }

        [Fact]
        public void PlatformGoesToAndFroAlongItsNodes()
        {
            Platform1Script platform = Scripted<Platform1Script>("platform", p =>
            {
                p.transform.position = new Vector3(10, 0, 0);
                // The nodes are offsets from the platform's start, (10, 0, 0), so it stops at (10,
                // 0, 0), (14, 0, 0) and (14, 0, 4).
                p.nodes = new List<Vector3> { Vector3.zero, new Vector3(4, 0, 0), new Vector3(4, 0, 4) };
                p.nodeCount = 3;
                p.moveSpeed = 4;
                p.type = Platform1Script.Type.motional;
                p.moveType = Platform1Script.MoveType.oneWay;
            });
            List<Vector3> stops = new List<Vector3>();
            Vector3 last = platform.transform.position;
            for (int frame = 0; frame < 400; frame++)
            {
                Host.Step();
                Vector3 now = platform.transform.position;
                // A stop is a frame where the platform did not move, counted once until it rests
                // somewhere else.
                if (now == last && (stops.Count == 0 || stops[stops.Count - 1] != now))
                    stops.Add(now);
                last = now;
            }
            // The first six stops show it going out along the nodes and back, then out again.
            Assert.Equal(new[] { new Vector3(10, 0, 0), new Vector3(14, 0, 0), new Vector3(14, 0, 4), new Vector3(14, 0, 0), new Vector3(10, 0, 0), new Vector3(14, 0, 0) }, stops.Take(6));
        }
    }
}
