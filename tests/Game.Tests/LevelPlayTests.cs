/*
 * Plays level3 or level5 through LevelPlayScene's helpers. Each test calls Play, adds props with
 * Item, Add or Scripted, advances time with Host.Step and Host.Run, and checks the player's
 * transform, animation clip, HUD texts and saved GameAttribute values. Touches, clicks and trigger
 * messages go straight to the props. Restart calls the reset that the restart buttons reach, and
 * later checks confirm that props, counters and the player at (2, 0, 3) return to their starting
 * state.
 */
using System.Collections.Generic;
using System.Linq;
using jalriNor.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A normal level played from its scene and the player's prefab through the game's code.
    public class LevelPlayTests : LevelPlayScene
    {
        private const string Coins = Title + "/game（normal)_game_money_number_txt";
        private const string Bullets = Title + "/game（normal)_attack_bg/game（normal)_attack_count_txt";
        private const string Pause = Hud + "/game（normal)_purse_button";

        private static Transform Player
        {
            get { return GameObject.Find("player").transform; }
        }

        /// <summary>
        /// Values set here before Play change the level. The potion test sets currentCharacter 1
        /// and sees a 60-point health bar, while the other tests see 250.
        /// </summary>
        private static GameAttribute Saved
        {
            get { return SingletonObject<GameAttribute>.instance; }
        }

        // What the restart buttons do once their energy is paid (their own path is tested once).
        private static void Restart()
        {
            // The reset runs at once, and the Step lets one frame apply it before the caller's
            // asserts.
            SingletonScript<SingletonAttribute>.Instance.reset();
            Host.Step();
        }

        [Fact]
        public void PauseContinuesOrRestartsForOneEnergyAndQuitLoadsTheMenu()
        {
            Play();
            int energy = Saved.getInt(GameAttribute.DataType.energy);
            // The coin is placed and one frame runs; then the player is moved onto it and touched,
            // so the HUD counts 1 and the restart below has a count to clear.
            GameObject coin = Item<CoinScript>("coin", new Vector3(5, 0, 5));
            Host.Step();
            Player.position = new Vector3(5, 0, 5);
            Touch(coin);
            Host.Step();
            Assert.Equal("1", Text(Coins));

            // Pausing hides Jump and sets isPaused, and continue reverses both.
            Click(Pause);
            Assert.True(Shown(Anchor + "/pausepanel"));
            Assert.False(Shown(Hud + "/Jump"));
            Assert.True(LevelAttribute.Instance.isPaused);
            Click(Anchor + "/pausepanel/pause_continue_button");
            Assert.False(Shown(Anchor + "/pausepanel"));
            Assert.True(Shown(Hud + "/Jump"));
            Assert.False(LevelAttribute.Instance.isPaused);

            // The restart costs one energy, clears the count to 0, shows the collected coin again
            // and puts the player back at (2, 0, 3). The extra Step lets the reset land before the
            // checks.
            Click(Pause);
            Click(Anchor + "/pausepanel/pause_restart_button");
            Host.Step();
            Assert.Equal(energy - 1, Saved.getInt(GameAttribute.DataType.energy));
            Assert.Equal("0", Text(Coins));
            Assert.True(coin.activeSelf);
            Assert.Equal(new Vector3(2, 0, 3), Player.position);
            Assert.False(Shown(Anchor + "/pausepanel"));
            Assert.False(LevelAttribute.Instance.isPaused);
            // A 200-pixel push right for 0.5 s must carry x past 3, which shows input works after
            // the reset.
            Push(200, 0, 0.5f);
            Assert.True(Player.position.x > 3, "moves again: " + Player.position);

            Click(Pause);
            // Quit requests the Loading scene and leaves MainUI as the name it will load next.
            Click(Anchor + "/pausepanel/pause_quit_button");
            Assert.Equal("Loading", Host.RequestedLevel);
            Assert.Equal("MainUI", LoadingManger.levelName);
            Assert.True(DoodleGameUIManager.isBack);
            Assert.True(Shown(Anchor + "/loadingpanel"));
        }

        [Fact]
        public void SeaCostsHealthAndReturnsToTheLastCheckpointAndAFailedLevelRestartsForOneEnergy()
        {
            Play();
            int energy = Saved.getInt(GameAttribute.DataType.energy);
            // Each fall costs 32 of 250: 250 to 218, then 218 to 186. One frame after the touch
            // the player is below -4 with isPlaying false, and 1.1 s later it stands at the
            // respawn point again.
            GameObject sea = Item<SeaScript>("sea", new Vector3(0, -3, 0));
            Host.Step();
            Player.position = new Vector3(7, 0, 7);
            Touch(sea);
            Host.Step();
            Assert.True(Player.position.y < -4, "sinks: " + Player.position);
            Assert.False(LevelAttribute.Instance.isPlaying);
            Host.Run(1.1f);
            Assert.Equal(new Vector3(2, 0, 3), Player.position);
            Assert.Equal("218/250", Text(Health));
            Assert.True(LevelAttribute.Instance.isPlaying);

            // The checkpoint's point is at z 12. The player enters at z 9 and leaves at z 11, past
            // the checkpoint at z 10, so the next fall returns to (0, 0, 12).
            RespawnScript checkpoint = Item<RespawnScript>("checkpoint", new Vector3(0, 0, 10)).GetComponent<RespawnScript>();
            checkpoint.point = Add("items/checkpoint/point");
            checkpoint.point.transform.position = new Vector3(0, 0, 12);
            Collider trigger = GameObject.Find("player/trigger").GetComponent<Collider>();
            Player.position = new Vector3(0, 0, 9);
            checkpoint.SendMessage("OnTriggerEnter", trigger);
            Player.position = new Vector3(0, 0, 11);
            checkpoint.SendMessage("OnTriggerExit", trigger);
            Host.Run(2);
            Touch(sea);
            Host.Run(1.1f);
            Assert.Equal(new Vector3(0, 0, 12), Player.position);
            Assert.Equal("186/250", Text(Health));

            GameObject spike = Item<SpikeSpikeScript>("spike", Vector3.zero);
            // The spike is moved onto the player every 2.1 s, longer than the 2 s blink during
            // which touches do nothing, so each pass costs 16. From 186 that takes 12 hits to
            // reach 0, and 20 bounds the loop.
            for (int hits = 0; hits < 20 && !Shown(Anchor + "/failpanel"); hits++)
            {
                Host.Run(2.1f);
                spike.transform.position = Player.position;
                Touch(spike);
            }
            Host.Step();
            Assert.Equal("0/250", Text(Health));
            // The fail panel's restart also costs one energy, gives back the full 250 and puts the
            // player at (2, 0, 3).
            Click(Anchor + "/failpanel/fail_normal_restart_button");
            Host.Step();
            Assert.Equal(energy - 1, Saved.getInt(GameAttribute.DataType.energy));
            Assert.Equal("250/250", Text(Health));
            Assert.False(Shown(Anchor + "/failpanel"));
            Assert.True(Shown(Hud + "/Jump"));
            Assert.Equal(new Vector3(2, 0, 3), Player.position);
            // After the restart the checkpoint is gone: a fall returns to (2, 0, 3), not (0, 0,
            // 12).
            Touch(sea);
            Host.Run(1.1f);
            Assert.Equal(new Vector3(2, 0, 3), Player.position);
        }

        [Fact]
        public void WonLevelPaysItsMissionAndExperienceAndIsKeptWhenTheGameStartsAgain()
        {
            Saved.setInt(GameAttribute.DataType.currentCharacter, 1);
            // Gold is read before the level, so the win's 241 can be checked as a difference after
            // the reload.
            int gold = Saved.getInt(GameAttribute.DataType.gold);
            Play("level5");
            // The coin sits where the player stands, so the touch collects it.
            GameObject coin = Item<CoinScript>("coin", new Vector3(2, 0, 3));
            Host.Step();
            Touch(coin);
            // a star's icon flies to the HUD and counts when it lands
            GameObject star = Item<StarScript>("star", new Vector3(2, 0, 3));
            Touch(star);
            // After 0.5 s the star is hidden and its icon is flying, but no HUD star is lit; 0.6 s
            // later (1.1 s in all) it has landed.
            Host.Run(0.5f);
            Assert.False(star.activeSelf);
            Assert.True(Shown(Anchor + "/actionpanel/star_icon"));
            Assert.False(Shown(Title + "/game（normal)_star1"));
            Host.Run(0.6f);
            // The player runs off first and the second star is placed at the new spot; after its
            // flight, two of the three HUD stars show.
            Push(200, 0, 0.5f);
            Touch(Item<StarScript>("star2", Player.position));
            Host.Run(1.1f);
            Assert.Equal(new[] { true, true, false }, new[] { 1, 2, 3 }.Select(i => Shown(Title + "/game（normal)_star" + i)));

            // the end is touched by the player's controller and by its trigger; the level is won once
            GameObject end = Item<LevelEndScript>("end", Player.position);
            Touch(end);
            Touch(end, "player/trigger");
            Host.Step();
            // The success panel shows 241 gold and 120 experience and hides the joystick; next
            // loads MainUI with isBack set.
            Assert.True(Shown(Anchor + "/successpanel"));
            Assert.Equal("241", Text(Anchor + "/successpanel/success_money_number_txt"));
            Assert.Equal("120", Text(Anchor + "/successpanel/success_exp_number_txt"));
            Assert.False(Shown(Hud + "/JoyStick"));
            Click(Anchor + "/successpanel/success_next_button");
            Assert.Equal("MainUI", LoadingManger.levelName);
            Assert.True(DoodleGameUIManager.isBack);

            // No errors may be logged. The host reset and the restored persistentDataPath mean the
            // values below are read from what the level saved.
            Assert.Empty(Host.Errors);
            Host.Reset();
            Application.persistentDataPath = dataPath;
            Assert.Equal(gold + 241, Saved.getInt(GameAttribute.DataType.gold));
            // 120 experience from level 1: 20 to level 2, 60 to level 3, 40 kept
            Assert.Equal(new[] { 3, 40 }, new[] { Saved.characters[0].lv, Saved.characters[0].xp });
            // levels[4] records the pass and the two stars collected.
            Assert.Equal(new[] { 1, 2 }, new[] { Saved.levels[4].isPassed, Saved.levels[4].starCount });
            Assert.Equal(1, Saved.bossLevels[0].isUnlock);
        }

        [Fact]
        public void PlayerRunsJumpsTwiceShootsWhileBulletsLastAndBlinksAfterAHit()
        {
            Play();
            // Holding the stick 200 pixels right for 1 s plays run. After release and one frame
            // the clip is idle, the player faces +x, keeps z 3 and y 0, and has run past x 5.
            Ui.Press(GameObject.Find(Hud + "/JoyStick"), new Vector2(640, 360));
            Ui.Drag(new Vector2(840, 360));
            Host.Run(1);
            Assert.Equal("run", Clip());
            Ui.Release();
            Host.Step();
            Assert.Equal("idle", Clip());
            Assert.Equal(new Vector3(1, 0, 0), Player.forward);
            Assert.Equal(new[] { 3f, 0f }, new[] { Player.position.z, Player.position.y });
            Assert.True(Player.position.x > 5, "ran to " + Player.position);

            // the debug build's pause panel tunes the jump
            GameAttribute.isDebug = true;
            // isDebug is static, so the finally resets it even when an assert fails.
            try
            {
                Click(Pause);
                // The jump label shows 100 on opening. default4 is clicked first, so the three
                // step buttons change its values to the asserted 165, 99 and 51, on both the
                // labels and Controller.instance.
                Assert.Equal("100", Text(Anchor + "/pausepanel/jumpValuepanel/jump/jump_value"));
                foreach (string button in new[] { "default4", "up_gravity_add10", "down_gravity_minus", "jump_add" })
                    Click(Anchor + "/pausepanel/" + button);
                Assert.Equal(new[] { "165", "99", "51" }, new[] { "up_gravity/up_gravity_value", "down_gravity/down_gravity_value", "jump/jump_value" }.Select(v => Text(Anchor + "/pausepanel/jumpValuepanel/" + v)));
                Assert.Equal(new[] { 165f, 99f, 51f }, new[] { Controller.instance.upGravity, Controller.instance.downGravity, Controller.instance.jumpValue });
                Click(Anchor + "/pausepanel/pause_continue_button");
            }
            finally
            {
                GameAttribute.isDebug = false;
            }

            // A clip name is recorded only when it changes, giving the order of clips across both
            // jumps.
            List<string> clips = new List<string> { Clip() };
            float top1 = 0, top2 = 0;
            Tap("Jump");
            for (int frame = 0; frame < 9; frame++)
            {
                Host.Step();
                top1 = Mathf.Max(top1, Player.position.y);
                if (clips[clips.Count - 1] != Clip())
                    clips.Add(Clip());
            }
            // The second tap comes 9 frames in, near the top of the first jump, so top2 holds the
            // highest point of both.
            Tap("Jump");
            for (int frame = 0; frame < 60; frame++)
            {
                Host.Step();
                top2 = Mathf.Max(top2, Player.position.y);
                if (clips[clips.Count - 1] != Clip())
                    clips.Add(Clip());
            }
            // one jump rises about 51 x 51 / (2 x 165); the second, from near the top, 0.8 of it again
            Assert.InRange(top1, 7.5f, 9);
            // With these values, 51 × 51 / 330 ≈ 7.88 for the first rise and 0.8 × 7.88 ≈ 6.3 for
            // the second, each inside its range.
            Assert.InRange(top2 - top1, 4.5f, 6.5f);
            Assert.Equal(new[] { "idle", "jump", "jumpLoop", "jumpDown2", "idle" }, clips.Take(5));
            // Landing leaves y at 0 to three decimal places.
            Assert.Equal(0, Player.position.y, 3);

            // With no bullets the attack spawns nothing. After one is picked up, the seventh frame
            // after the tap has the bullet at the player with the attack clip, and the count is
            // back to 0.
            Tap("Attack");
            Host.Run(0.5f);
            Assert.Null(GameObject.Find("bullet(Clone)"));
            Touch(Item<BulletItemScript>("bullets", Player.position));
            Host.Step();
            Assert.Equal("1", Text(Bullets));
            Tap("Attack");
            Host.Step(7);
            GameObject bullet = GameObject.Find("bullet(Clone)");
            Assert.Equal(Player.position, bullet.transform.position);
            Assert.Equal("attack", Clip());
            Assert.Equal("0", Text(Bullets));
            Host.Run(0.3f);
            // 6 units along +x in 0.3 s is 20 units a second. A second later the bullet is gone,
            // and with 0 bullets the next attack spawns none.
            Assert.Equal(Player.position + new Vector3(6, 0, 0), bullet.transform.position);
            Host.Run(1);
            Assert.Null(GameObject.Find("bullet(Clone)"));
            Tap("Attack");
            Host.Step(7);
            Assert.Null(GameObject.Find("bullet(Clone)"));

            // The spike is 1 unit behind the player on x. The hit costs 16 (250 to 234), throws
            // the player toward +x and up, and tints the body so its green is below 0.5.
            GameObject spike = Item<SpikeSpikeScript>("spike", Player.position - new Vector3(1, 0, 0));
            Vector3 hit = Player.position;
            Touch(spike);
            Host.Step(3);
            Color body = GameObject.Find("player/maliao").renderer.material.color;
            Assert.Equal("234/250", Text(Health));
            Assert.True(Player.position.x > hit.x + 0.5f && Player.position.y > 0.5f, "knocked back to " + Player.position);
            Assert.True(body.g < 0.5f, "blinks red: " + body);
            // A second touch inside the blink costs nothing. After 2 s the color is white, the
            // player is grounded, and the next touch costs 16 more, to 218.
            Touch(spike);
            Host.Step();
            Assert.Equal("234/250", Text(Health));
            Host.Run(2);
            Assert.Equal(Color.white, GameObject.Find("player/maliao").renderer.material.color);
            Assert.Equal(0, Player.position.y, 3);
            Touch(spike);
            Host.Step();
            Assert.Equal("218/250", Text(Health));
        }

        // A portal at (-5, 0, -5) to (15, 0, -15), facing +x with the camera at 50 degrees and 20 away.
        private static GameObject Portal()
        {
            GameObject exit = Add("items/exit", typeof(ProtalDestinationScript));
            exit.transform.position = new Vector3(15, 0, -15);
            ProtalDestinationScript destination = exit.GetComponent<ProtalDestinationScript>();
            // The portal test expects forward, angleForCamera and distance to appear on
            // CameraLookAt once the player arrives.
            destination.forward = new Vector2(1, 0);
            destination.angleForCamera = 50;
            destination.distance = 20;
            GameObject portal = Scripted<ProtalScript>("items/portal", p => p.destination = exit).gameObject;
            portal.transform.position = new Vector3(-5, 0, -5);
            return portal;
        }

        [Fact]
        public void RestartDuringTheBlinkAfterAHitGivesAPlayerThatMovesIsHurtAgainAndIsNotRed()
        {
            Play();
            // The spike at (1, 0, 3) is next to the player at (2, 0, 3), so one touch hits. The
            // restart comes one frame later, inside the blink.
            GameObject spike = Item<SpikeSpikeScript>("spike", new Vector3(1, 0, 3));
            Touch(spike);
            Host.Step();
            Click(Pause);
            Click(Anchor + "/pausepanel/pause_restart_button");
            Host.Step();
            // Every renderer under the player must be white after the restart. The joystick moves
            // it, and a new touch costs 16 from a full 250.
            Assert.All(Player.GetComponentsInChildren<Renderer>(), r => Assert.Equal(Color.white, r.material.color));
            Push(200, 0, 0.5f);
            Assert.True(Player.position.x > 3, "moves again: " + Player.position);
            Touch(spike);
            Host.Step();
            Assert.Equal("234/250", Text(Health));
        }

        [Fact]
        public void RestartAfterAPortalTurnsTheJoystickBackWithTheCamera()
        {
            GameObject portal = null;
            // Portal is built inside Play's load callback, so it exists with the level.
            Play("level3", () => portal = Portal());
            Touch(portal);
            // 4 s covers the 1 s lift and the 3 s carry seen in the next test. After Restart, up
            // on the joystick runs along +z again, with x held at 2.
            Host.Run(4);
            Restart();
            Push(0, 200, 0.5f);
            Assert.True(Player.position.z > 4, "ran to " + Player.position);
            Assert.Equal(2, Player.position.x, 3);
        }

        [Fact]
        public void PortalCarriesThePlayerAndTurnsItsJoystickAndCameraAsATurnPropTurnsThem()
        {
            GameObject portal = null;
            Play("level3", () => portal = Portal());
            Touch(portal);
            Host.Run(1);
            // One second after the touch, the player hangs 2 units above the portal and the
            // joystick does not move it. 3 s more puts it on the exit.
            Assert.Equal(new Vector3(-5, 2, -5), Player.position);
            Push(0, 200, 0.5f);
            Assert.Equal(new Vector3(-5, 2, -5), Player.position);
            Host.Run(3);
            Assert.Equal(new Vector3(15, 0, -15), Player.position);
            CameraLookAt camera = CameraLookAt.instance;
            Assert.Equal(new Vector2(1, 0), camera.currentForward);
            Assert.Equal(new[] { 50f, 20f }, new[] { camera.currentAngle, camera.currentDistance });
            // behind is player minus camera. With distance 20 and angle 50 it is about (12.86,
            // -15.32, 0), so the camera sits at x 2.14 and y 15.32 behind the exit.
            Vector3 behind = Player.position - camera.transform.position;
            Assert.Equal(new[] { 20 * Mathf.Cos(50 * Mathf.Deg2Rad), 0, -20 * Mathf.Sin(50 * Mathf.Deg2Rad) }, new[] { behind.x, behind.z, behind.y });

            // up on the joystick now runs along the new forward
            Push(0, 200, 0.5f);
            // From x 15, half a second of up must pass x 16 while z stays at -15.
            Assert.True(Player.position.x > 16, "ran to " + Player.position);
            Assert.Equal(-15, Player.position.z, 3);

            // a turn prop turns the controls over its 3 seconds
            Vector3 before = Player.position;
            // The turn prop sits where the player stands. Its forward (0, -1) makes up on the
            // joystick run along -z after 3.1 s, with x unchanged.
            GameObject turn = Item<TransformScript>("turn", before);
            turn.GetComponent<TransformScript>().forward = new Vector2(0, -1);
            Touch(turn);
            Host.Run(3.1f);
            Push(0, 200, 0.5f);
            Assert.True(Player.position.z < before.z - 1, "ran to " + Player.position);
            Assert.Equal(before.x, Player.position.x, 3);
        }

        [Fact]
        public void HealthPotionFliesToTheHealthBarBeforeHealingAndTheShopSellsAMissingAttackPotion()
        {
            // Character 1 gives a 60-point bar. 12 gems and no attack potions set up the purchase
            // below.
            Saved.setInt(GameAttribute.DataType.currentCharacter, 1);
            Saved.setInt(GameAttribute.DataType.gem, 12);
            Saved.setInt(GameAttribute.DataType.atkPotion, 0);
            Play();
            // The item button and the HUD health icon sit at (-4, -2) and (-4, 2), so a flying
            // icon between them has x -4 and y strictly between.
            GameObject.Find(Hud + "/game（normal)_item1_button").transform.position = new Vector3(-4, -2, 0);
            GameObject.Find(Title + "/game（normal)_hp_bg/game（normal)_hp_icon").transform.position = new Vector3(-4, 2, 0);
            const string HealthPotions = Hud + "/game（normal)_item1_button/game（normal)_item1_count_txt";
            const string AttackPotions = Hud + "/game（normal)_item2_button/game（normal)_item2_count_txt";
            const string Icon = Anchor + "/actionpanel/health_icon_2d";

            // at full health the button does nothing
            Click(Hud + "/game（normal)_item1_button");
            Host.Run(1.1f);
            Assert.Equal(3, Saved.getInt(GameAttribute.DataType.healthPotion));

            // Two hits 2.1 s apart, past the blink, take 60 to 28 at 16 each. The potion heals 30
            // only when its icon lands 1.1 s after the click, giving 58 and leaving 2 potions.
            GameObject spike = Item<SpikeSpikeScript>("spike", new Vector3(2, 0, 3));
            Touch(spike);
            Host.Run(2.1f);
            Touch(spike);
            Host.Step();
            Assert.Equal("28/60", Text(Health));
            Click(Hud + "/game（normal)_item1_button");
            Host.Run(0.5f);
            Assert.True(Shown(Icon));
            Vector3 icon = GameObject.Find(Icon).transform.position;
            Assert.True(icon.x == -4 && icon.y > -2 && icon.y < 2, "flies: " + icon);
            Assert.Equal("28/60", Text(Health));
            Host.Run(0.6f);
            Assert.False(Shown(Icon));
            Assert.Equal("58/60", Text(Health));
            Assert.Equal("2", Text(HealthPotions));
            Assert.Equal(2, Saved.getInt(GameAttribute.DataType.healthPotion));

            // With no attack potion, the button opens HPpanel with the attack icon, pauses and
            // hides Jump. Buying costs 10 gems (12 to 2), adds one potion, closes the panel and
            // resumes.
            Click(Hud + "/game（normal)_item2_button");
            Assert.True(Shown(Anchor + "/HPpanel/HP_attack _icon"));
            Assert.False(Shown(Anchor + "/HPpanel/HP_hp_icon"));
            Assert.Equal("You don't have enough attack potion.Would you like to get more?", Text(Anchor + "/HPpanel/HP_main/HP_buy_energy_txt"));
            Assert.True(LevelAttribute.Instance.isPaused);
            Assert.False(Shown(Hud + "/Jump"));
            Click(Anchor + "/HPpanel/HP_buybtn/HP_buy_energy_button");
            Assert.Equal(2, Saved.getInt(GameAttribute.DataType.gem));
            Assert.Equal("1", Text(AttackPotions));
            Assert.False(Shown(Anchor + "/HPpanel"));
            Assert.False(LevelAttribute.Instance.isPaused);
            Assert.True(Shown(Hud + "/Jump"));

            // Using that potion gives 5 bullets and leaves 0 potions.
            Click(Hud + "/game（normal)_item2_button");
            Host.Run(1.1f);
            Assert.Equal("5", Text(Bullets));
            Assert.Equal("0", Text(AttackPotions));
        }

        [Fact]
        public void PickedHealthFliesToTheHealthBarBeforeHealingAndComesBackOnRestart()
        {
            Play();
            GameObject health = Item<HealthScript>("health", new Vector3(8, 0, 3));
            Host.Step();
            // The spike hit takes 16, and 2.1 s clears the blink before the pickup is touched. The
            // pickup's icon is still flying at 0.5 s, and health reaches 250 only once it lands.
            Touch(Item<SpikeSpikeScript>("spike", new Vector3(1, 0, 3)));
            Host.Run(2.1f);
            Push(200, 0, 0.5f);
            Touch(health);
            Host.Run(0.5f);
            Assert.False(health.activeSelf);
            Assert.True(Shown(Anchor + "/actionpanel/health_icon"));
            Assert.Equal("234/250", Text(Health));
            Host.Run(0.6f);
            Assert.False(Shown(Anchor + "/actionpanel/health_icon"));
            Assert.Equal("250/250", Text(Health));

            // Restart shows the collected pickup again.
            Restart();
            Assert.True(health.activeSelf);
        }

        [Fact]
        public void SpringThrowsThePlayerUpWithTwiceItsJumpSpeed()
        {
            Play();
            // With these values, 100 × 100 / 310 ≈ 32.3, inside the asserted range.
            Controller.instance.upGravity = 155;
            Controller.instance.jumpValue = 50;
            Touch(Item<SpringScript>("spring", Player.position));
            float top = 0;
            for (int frame = 0; frame < 30; frame++)
            {
                Host.Step();
                top = Mathf.Max(top, Player.position.y);
            }
            // 2 x 50 rises about 100 x 100 / (2 x 155)
            Assert.InRange(top, 31, 35);
        }

        [Fact]
        public void CoinsAreDrawnInAndABigCoinBurstsIntoCoinsThatFlyToThePlayerUntilRestart()
        {
            // The giftGolds resource has four children. With one coin collected first, the count
            // goes from 1 to 5.
            GameObject burst = new GameObject("giftGolds", typeof(GiftCoins));
            for (int i = 0; i < 4; i++)
                new GameObject("gold" + i).transform.parent = burst.transform;
            Host.AddResource("prefab/giftGolds", burst);
            Play();
            GameObject coin = Item<CoinScript>("coin", new Vector3(2, 0, 9));
            GameObject big = Item<BigCion>("bigcoin", new Vector3(8, 0, 3));
            Host.Step();

            // goldActionTrigger starts the draw: 4 frames move the coin from z 9 to z 7, toward
            // the player at z 3. The player's touch then collects it.
            Touch(coin, "player/goldActionTrigger");
            Host.Step(4);
            Assert.Equal(new Vector3(2, 0, 7), coin.transform.position);
            Touch(coin);
            Host.Step();
            Assert.False(coin.activeSelf);
            Assert.Equal("1", Text(Coins));

            Touch(big, "player/goldActionTrigger");
            Host.Run(1);
            Assert.True(big.transform.position.x < 7, "drawn in: " + big.transform.position);
            Touch(big);
            Host.Step();
            Assert.False(big.activeSelf);
            // 0.4 s in, each gold is over 1 unit from the big coin and none is counted yet. 1.5 s
            // later all four have counted and the burst is gone.
            Transform golds = GameObject.Find("giftGolds(Clone)").transform;
            Assert.Equal(4, golds.childCount);
            Host.Run(0.4f);
            foreach (Transform gold in golds)
                Assert.True(Vector3.Distance(gold.position, big.transform.position) > 1, "bursts: " + gold.position);
            Assert.Equal("1", Text(Coins));
            Host.Run(1.5f);
            Assert.Equal("5", Text(Coins));
            Assert.Null(GameObject.Find("giftGolds(Clone)"));

            // Restart zeroes the count and shows both coins again at their placed positions.
            Restart();
            Assert.Equal("0", Text(Coins));
            Assert.True(coin.activeSelf && big.activeSelf);
            Assert.Equal(new Vector3(2, 0, 9), coin.transform.position);
            Assert.Equal(new Vector3(8, 0, 3), big.transform.position);

            // a restart while the coins are being drawn in puts them back, and they can be drawn in again
            Touch(coin, "player/goldActionTrigger");
            Touch(big, "player/goldActionTrigger");
            Host.Run(0.5f);
            // After half a second of drawing in, a restart must put both coins back, and the big
            // coin must still answer a new draw.
            Restart();
            Assert.Equal(new Vector3(2, 0, 9), coin.transform.position);
            Assert.Equal(new Vector3(8, 0, 3), big.transform.position);
            Touch(big, "player/goldActionTrigger");
            Host.Run(1);
            Assert.True(big.transform.position.x < 7, "drawn in again: " + big.transform.position);
        }

        [Fact]
        public void BlocksBreakFromBelowOrByABulletForGoldAndAMysteryBoxDrawsTheJumpingPlayerUnderIt()
        {
            // blast and GoldGift are registered as resources, and each block is given blast as its
            // blast.
            GameObject blast = new GameObject("blast", typeof(BreakScript), typeof(ParticleSystem));
            Host.AddResource("prefab/blast", blast);
            Host.AddResource("prefab/GoldGift", new GameObject("GoldGift", typeof(GiftScript)));
            GameObject box = null, block = null;
            Play("level3", () =>
            {
                box = Scripted<BlockBreakScript>("items/Mysterybox", b => b.blast = blast).gameObject;
                box.AddComponent<BoxCollider>();
                box.transform.position = new Vector3(3, 8, 3);
                box.layer = 12;
                block = Scripted<BlockBreakScript>("items/Block1", b => b.blast = blast).gameObject;
                block.AddComponent<BoxCollider>();
                block.transform.position = new Vector3(2, 4, 15);
                block.layer = 12;
            });
            // the jump as the game's own tuning (JumpValueUI1's fourth) has it
            Controller.instance.upGravity = 155;
            Controller.instance.jumpValue = 50;
            Tap("Jump");
            // Six frames after the jump the player is past x 2.9, toward the box at x 3, and above
            // y 6.
            Host.Step(6);
            Assert.True(Player.position.x > 2.9f && Player.position.y > 6, "drawn under the box: " + Player.position);
            // Collide with -1 leaves the box. Collide with 1 breaks it: a playing blast appears at
            // the box, and a gift takes the count to 5, pops above y 5 and, with the blast, is
            // hidden 1.1 s later.
            Collide(box, -1);
            Assert.True(box.activeSelf);
            Collide(box, 1);
            Assert.False(box.activeSelf);
            GameObject pieces = GameObject.Find("blast(Clone)");
            Assert.Equal(box.transform.position, pieces.transform.position);
            Assert.True(pieces.GetComponent<ParticleSystem>().isPlaying);
            Transform gift = GameObject.Find("GoldGift(Clone)").transform;
            Host.Step();
            Assert.Equal("5", Text(Coins));
            Host.Run(0.3f);
            Assert.True(gift.position.y > 5, "pops up: " + gift.position);
            Host.Run(0.8f);
            Assert.False(pieces.activeSelf);
            Assert.False(gift.gameObject.activeSelf);

            Host.Run(1);
            // Facing +z aims the bullet at the block at z 15. The trigger message is sent
            // directly, the block breaks, the bullet is removed and the count reaches 10.
            Player.LookAt(Player.position + Vector3.forward);
            Touch(Item<BulletItemScript>("bullets", Player.position));
            Tap("Attack");
            Host.Step(7);
            GameObject.Find("bullet(Clone)").SendMessage("OnTriggerEnter", block.GetComponent<Collider>());
            Host.Step();
            Assert.False(block.activeSelf);
            Assert.Null(GameObject.Find("bullet(Clone)"));
            Assert.Equal("10", Text(Coins));

            // Restart shows both blocks again and zeroes the count.
            Restart();
            Assert.True(box.activeSelf && block.activeSelf);
            Assert.Equal("0", Text(Coins));
        }

        [Fact]
        public void BrokenPlatformDropsThePlayerAndRenewsAndMovingPlatformsCarryItUntilRestart()
        {
            GameObject broken = null, carrier = null, lift = null;
            Play("level3", () =>
            {
                broken = Add("items/broken", typeof(BoxCollider));
                for (int i = 0; i < 4; i++)
                    Add("items/broken/piece" + i);
                broken.AddComponent<PlatformBrokenScript>();
                broken.transform.position = new Vector3(-10, 2, 0);
                carrier = Scripted<PlatformMoveScript>("items/carrier", m =>
                {
                    m.nodes = new List<Vector3> { Vector3.zero, new Vector3(0, 0, 6) };
                    m.nodeCount = 2;
                    m.moveSpeed = 2;
                    m.type = PlatformMoveScript.Type.motional;
                    m.moveType = PlatformMoveScript.MoveType.oneWay;
                    m.transform.position = new Vector3(10, 1, -10);
                    m.gameObject.AddComponent<BoxCollider>();
                    m.gameObject.AddComponent<MeshRenderer>();
                    m.gameObject.layer = 18;
                }).gameObject;
                lift = Scripted<Platform1Script>("items/lift", p =>
                {
                    p.nodes = new List<Vector3> { Vector3.zero, new Vector3(0, 4, 0) };
                    p.nodeCount = 2;
                    p.type = Platform1Script.Type.motional;
                    p.transform.position = new Vector3(-10, 0, 10);
                }).gameObject;
            });
            // A collision with 1 leaves the player standing for 2 s. One with -1 makes the
            // collider a trigger 1.5 s later, the player drops to 0 and piece0 hides; 2.1 s after
            // that the collider is solid and piece0 is back at its local origin.
            Player.position = new Vector3(-10, 2.5f, 0);
            Host.Step();
            Collide(broken, 1);
            Host.Run(2);
            Assert.Equal(2.5f, Player.position.y);
            Collide(broken, -1);
            Host.Run(1.5f);
            Assert.True(broken.GetComponent<Collider>().isTrigger);
            Host.Run(1);
            Assert.Equal(0, Player.position.y, 3);
            Assert.False(broken.transform.GetChild(0).gameObject.activeSelf);
            Host.Run(2.1f);
            Assert.False(broken.GetComponent<Collider>().isTrigger);
            Assert.True(broken.transform.GetChild(0).gameObject.activeSelf);
            Assert.Equal(Vector3.zero, broken.transform.GetChild(0).localPosition);

            // The player sits 0.5 above the carrier, which moves between its nodes at speed 2.
            // After 2 s the carrier has moved over 1 unit, and the player is within 0.07 of its
            // spot on it.
            Player.position = carrier.transform.position + new Vector3(0, 0.5f, 0);
            Vector3 from = carrier.transform.position;
            Host.Run(2);
            Assert.True(Vector3.Distance(from, carrier.transform.position) > 1, "moves: " + carrier.transform.position);
            // carried a frame behind its platform
            Assert.InRange(Vector3.Distance(carrier.transform.position + new Vector3(0, 0.5f, 0), Player.position), 0, 0.07f);

            // A restart in the middle of a drop must leave the platform solid with its piece in
            // place, and put both movers back at their starting positions.
            Collide(broken, -1);
            Host.Run(1.5f);
            Restart();
            Assert.False(broken.GetComponent<Collider>().isTrigger);
            Assert.Equal(Vector3.zero, broken.transform.GetChild(0).localPosition);
            Assert.Equal(new Vector3(10, 1, -10), carrier.transform.position);
            Assert.Equal(new Vector3(-10, 0, 10), lift.transform.position);
        }

        [Fact]
        public void PropTriggerShowsItsGroupNearThePlayerAndKeepsACollectedCoinHiddenUntilRestart()
        {
            GameObject coin = null, wheel = null, zone = null;
            Play("level3", () =>
            {
                coin = Item<CoinScript>("group/coin", new Vector3(2, 0, 5));
                wheel = Scripted<RotateScript>("items/group/wheel", r => r.rotateSpeed = 90).gameObject;
                zone = Scripted<PropTrigger>("items/zone", t => t.gameObjects = new List<GameObject> { coin, wheel }).gameObject;
            });
            // the prefab's part that wakes the props around the player
            GameObject sight = new GameObject("actionTrigger", typeof(SphereCollider));
            // OnTriggerEnter and OnTriggerExit receive this collider directly by SendMessage.
            sight.tag = "actionTrigger";
            sight.transform.parent = Player;
            Collider near = sight.GetComponent<Collider>();
            // Coin and wheel start hidden until the zone is entered.
            Assert.False(coin.activeSelf || wheel.activeSelf);

            zone.SendMessage("OnTriggerEnter", near);
            Assert.True(coin.activeSelf && wheel.activeSelf);
            Host.Run(1);
            // rotateSpeed 90 turns the wheel to 90 degrees of y in 1 s.
            Assert.Equal(90, wheel.transform.eulerAngles.y, 3);
            // The coin is collected before leaving, so re-entering shows only the wheel. After
            // Restart, leaving and re-entering show both again.
            Touch(coin);
            zone.SendMessage("OnTriggerExit", near);
            Assert.False(coin.activeSelf || wheel.activeSelf);
            zone.SendMessage("OnTriggerEnter", near);
            Assert.False(coin.activeSelf);
            Assert.True(wheel.activeSelf);

            Restart();
            zone.SendMessage("OnTriggerExit", near);
            Assert.False(coin.activeSelf || wheel.activeSelf);
            zone.SendMessage("OnTriggerEnter", near);
            Assert.True(coin.activeSelf && wheel.activeSelf);
        }

        [Fact]
        public void LauncherBulletHurtsThePlayerAndGoesBackToBeShotAgain()
        {
            // The launcher has made shot(Clone) by the end of Play, with delayTime 2 and
            // durationOfBullet 5.
            GameObject shot = new GameObject("shot", typeof(SphereCollider), typeof(BulletScript));
            Host.AddResource("prefab/shot", shot);
            Play("level3", () => Scripted<BulletLacucherScript>("items/launcher", l =>
            {
                l.bullet = shot;
                l.delayTime = 2;
                l.durationOfBullet = 5;
                l.transform.position = new Vector3(2, 0, -15);
            }));
            GameObject bullet = GameObject.Find("shot(Clone)");
            // Steps until the bullet from z -15 reaches z 2, for at most 90 frames; it must not
            // pass 2.2.
            for (int frame = 0; frame < 90 && bullet.transform.position.z < 2; frame++)
                Host.Step();
            Assert.InRange(bullet.transform.position.z, 2, 2.2f);
            // The touch costs 16, hides the bullet and pushes the player past z 3. 2 s later the
            // same object is active again below z -5, so the launcher reuses it.
            Touch(bullet);
            Host.Step();
            Assert.Equal("234/250", Text(Health));
            Assert.False(bullet.activeSelf);
            Assert.True(Player.position.z > 3, "knocked away: " + Player.position);
            Host.Run(2);
            Assert.True(bullet.activeSelf);
            Assert.Same(bullet, GameObject.Find("shot(Clone)"));
            Assert.True(bullet.transform.position.z < -5, "shot again: " + bullet.transform.position);
        }
    }
}
