/*
 * Plays monsters and bosses frame by frame under a test host, standing in for physics by sending
 * OnTriggerEnter straight to the objects. Shoot and Touch fake a player bullet hitting a monster
 * and the player running into one. Until steps frames until a condition holds, and Kill keeps
 * shooting bosses only while their behavior allows hits. The tests check hit points, the shared hp
 * bar, health, animation clips, boss splitting, pause, restart and save me, and what a win stores.
 */
using System;
using System.Linq;
using jalriNor.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // A level's monsters, the boss levels "Boss3" and "Boss4" from their first frame to their win, and a launcher's bullet.
    public class MonsterTests : BossScene
    {
        // The player's bullet reaching a monster, as the physics would tell it.
        private static void Shoot(Monster monster)
        {
            // Each call makes a new bullet object and sends it the monster's collider, so a hit is
            // counted without waiting for a physics step.
            new GameObject("bullet", typeof(PlayerBullet)).SendMessage("OnTriggerEnter", monster.collider);
        }

        private static void Touch(Monster monster)
        {
            monster.SendMessage("OnTriggerEnter", GameObject.Find("player/trigger").GetComponent<Collider>());
        }

        private static void Until(Func<bool> done)
        {
            // Gives up after 900 frames; the assert then checks the condition once more, so a
            // timeout fails the test here instead of letting it go on.
            for (int frame = 0; frame < 900 && !done(); frame++)
                Host.Step();
            Assert.True(done());
        }

        // Three bullets a frame at each of the bosses while it is weak, until every one of them is down.
        private static void Kill(params Monster[] bosses)
        {
            // Ends when every boss is dead or inactive, or after 3000 frames; it asserts nothing,
            // so each caller checks the outcome itself. A boss with no behavior, or one that
            // cannot be hit, gets no bullets that frame.
            for (int frame = 0; frame < 3000 && bosses.Any(b => b.behaviorType != Evtador.behaviorType.dead && b.gameObject.activeSelf); frame++)
            {
                foreach (Monster boss in bosses.Where(b => b.behavior != null && b.behavior.canBeHit))
                    for (int i = 0; i < 3; i++)
                        Shoot(boss);
                Host.Step();
            }
        }

        private static bool Playing(Monster monster, string clip)
        {
            return monster.animation.IsPlaying(clip);
        }

        private static T Find<T>(string path) where T : Component
        {
            return GameObject.Find(path).GetComponent<T>();
        }

        [Fact]
        public void MonsterHurtsThePlayerOnTouchAndDiesToItsBulletsGivingBackItsHpBar()
        {
            LoadLevel("level3", Monsters);
            Monster mushroom = Monster<Monster>("monsters/Mushroom", new Vector3(2, 0, 10), m => m.GetComponent<HpScript>().id = 1043);
            Host.Step();
            Transform bar = GameObject.Find(Bar).transform, hp = GameObject.Find(Bar + "/hp").transform;
            Vector3 barAt = bar.position;
            // Moving the monster 1 to the right and running half a second must move the bar, so
            // the bar follows its monster.
            mushroom.transform.position += Vector3.right;
            Host.Run(0.5f);
            Assert.NotEqual(barAt, bar.position);
            Assert.Equal(50, mushroom.GetComponent<HpScript>().currentHp);

            // One touch costs the player 16 health, from 250 to 234.
            Touch(mushroom);
            Host.Step();
            Assert.Equal("234/250", Text(Health));

            // One bullet takes 40 of the mushroom's 50 hit points, so the bar's hp sprite is
            // scaled to 10 / 50 = 0.2.
            Shoot(mushroom);
            Host.Run(0.5f);
            Assert.Equal(10, mushroom.GetComponent<HpScript>().currentHp);
            Assert.Equal(0.2f, hp.localScale.x, 3);
            Assert.NotNull(GameObject.Find(Bar + "/bg"));

            // The second bullet kills it: 2.1 seconds later it is inactive, the bar's hp and bg
            // are gone, the level goes on, and touching the dead monster costs no health.
            Shoot(mushroom);
            Host.Run(2.1f);
            Assert.False(mushroom.gameObject.activeSelf);
            Assert.True(SingletonScript<LevelAttribute>.Instance.isPlaying);
            Assert.Null(GameObject.Find(Bar + "/hp"));
            Assert.Null(GameObject.Find(Bar + "/bg"));
            Touch(mushroom);
            Host.Step();
            Assert.Equal("234/250", Text(Health));

            // the next monster takes the bar back, full
            Monster<Monster>("monsters/Kela", new Vector3(-5, 0, 20), m => m.GetComponent<HpScript>().id = 1043);
            Host.Step();
            // The same hp transform comes back for the new monster at full scale, and no second
            // copy of the bar is made.
            Assert.Same(hp, GameObject.Find(Bar + "/hp").transform);
            Assert.Equal(1, hp.localScale.x);
            Assert.Null(GameObject.Find(Bar + "(Clone)(Clone)"));
        }

        [Fact]
        public void Boss2sPlainBossShotDownWinsTheLevelAndOpensTheFourthPage()
        {
            LoadLevel("Boss2", () =>
            {
                Monsters();
                Monster<Monster>("boss", new Vector3(0, 0, 10));
            });
            Monster boss = Find<Monster>("boss");
            Assert.Null(GameObject.Find(Anchor + "/successpanel"));
            for (int shots = 0; shots < 100 && boss.gameObject.activeSelf; shots++)
            {
                Shoot(boss);
                Host.Step();
            }
            // The win opens the success panel, stops play, marks boss level index 1 as passed and
            // unlocks level index 15.
            Assert.False(boss.gameObject.activeSelf);
            Assert.NotNull(GameObject.Find(Anchor + "/successpanel"));
            Assert.False(SingletonScript<LevelAttribute>.Instance.isPlaying);
            Assert.Equal(1, Profile.bossLevels[1].isPassed);
            Assert.Equal(1, Profile.levels[15].isUnlock);
        }

        [Fact]
        public void Boss3WarnsWavesSwingsAndIsHitOnlyWhenWeakUntilItsDeathWinsTheLevel()
        {
            LoadLevel("Boss3", Boss3);
            Boss3Monster boss = Find<Boss3Monster>("Mon_kela_02");
            HpScript hp = boss.GetComponent<HpScript>();
            Collider weapon = boss.GetComponentsInChildren<BoxCollider>().Last();
            Assert.Equal(220, hp.currentHp);
            // A bullet before the boss is weak does nothing: it keeps all 220 hit points.
            Shoot(boss);
            Host.Step();
            Assert.Equal(220, hp.currentHp);
            Until(() => boss.transform.position == Vector3.zero);
            Assert.True(Playing(boss, "idle"));

            // warning, then half way the shock wave hurts the player on the ground; weak after it
            Until(() => Playing(boss, "attack"));
            Assert.True(Find<ParticleSystem>("Mon_kela_02/warning(Clone)").isPlaying);
            // The shock wave hits the player on the ground for 50, from 250 to 200.
            Until(() => Find<ParticleSystem>("Mon_kela_02/chongjibo_1(Clone)").isPlaying);
            Assert.Equal("200/250", Text(Health));
            Until(() => Playing(boss, "weak"));
            // While weak, two bullets take 40 each, 220 - 80 = 140; once it is back to idle a
            // bullet takes nothing.
            Shoot(boss);
            Shoot(boss);
            Host.Step();
            Assert.Equal(140, hp.currentHp);
            Until(() => Playing(boss, "idle"));
            Shoot(boss);
            Host.Step();
            Assert.Equal(140, hp.currentHp);

            // then the weapon: it goes for the player with its weapon box on, weak again with it off
            Until(() => Playing(boss, "attack2"));
            // The last BoxCollider among its children is the weapon box, on during attack2 and off
            // again once the boss is weak.
            Assert.True(weapon.enabled);
            Vector3 from = boss.transform.position;
            Host.Run(1);
            Vector3 player = GameObject.Find("player").transform.position;
            // After one second the boss must be more than 1.5 units nearer the player than where
            // attack2 began.
            Assert.True(Vector3.Distance(boss.transform.position, player) < Vector3.Distance(from, player) - 1.5f);
            Until(() => Playing(boss, "weak"));
            Assert.False(weapon.enabled);

            Assert.Null(GameObject.Find(Anchor + "/successpanel"));
            // The kill ends at 0 hit points with the dead clip, opens the success panel, marks
            // boss level index 2 as passed and unlocks level index 5.
            Kill(boss);
            Assert.Equal(0, hp.currentHp);
            Assert.True(Playing(boss, "dead"));
            Assert.NotNull(GameObject.Find(Anchor + "/successpanel"));
            Assert.Equal(1, Profile.bossLevels[2].isPassed);
            Assert.Equal(1, Profile.levels[5].isUnlock);
        }

        [Fact]
        public void Boss4RollsAndSplitsInTwoTwiceAndTheLastSmallBossDownWinsTheLevel()
        {
            LoadLevel("Boss4", Boss4);
            Boss4Monster big = Find<Boss4Monster>("boss4");
            Assert.Null(GameObject.Find("boss4_1_0"));

            // rolls toward the player, hurting on touch; a trimming stops the roll and leaves it weak
            Vector3 player = GameObject.Find("player").transform.position;
            Until(() => big.state == Boss4Monster.STATE.roll);
            Vector3 from = big.transform.position;
            Host.Run(0.5f);
            // The roll heads straight at where the player stood: the angle between the two
            // directions rounds to 0 degrees.
            Assert.Equal(0, Vector3.Angle(player - from, big.transform.position - from), 0);
            Touch(big);
            Host.Step();
            // One touch of the rolling boss costs 120, from 250 to 130.
            Assert.Equal("130/250", Text(Health));
            // A collider tagged trimming, sent to the rolling boss, stops the roll and leaves it
            // weak.
            GameObject trimming = Add("trimming", typeof(BoxCollider));
            trimming.tag = "trimming";
            big.SendMessage("OnTriggerEnter", trimming.GetComponent<Collider>());
            Host.Step();
            Assert.True(Playing(big, "weak"));

            Kill(big);
            Assert.False(big.gameObject.activeSelf);
            // Killing the big boss hides it and leaves boss4_1_0 and boss4_1_1, one unit either
            // side of it on x, each with 720 hit points.
            Boss4Monster[] halves = Enumerable.Range(0, 2).Select(i => Find<Boss4Monster>("boss4_1_" + i)).ToArray();
            Assert.Equal(new[] { -1f, 1f }, halves.Select(h => h.transform.position.x - big.transform.position.x));
            Assert.All(halves, h => Assert.Equal(720, h.GetComponent<HpScript>().currentHp));

            // the halves roll at each other: the one hit goes weak
            Until(() => halves[0].state == Boss4Monster.STATE.roll);
            // A half hit by the other half's collider while rolling becomes open to bullets.
            halves[0].SendMessage("OnTriggerEnter", halves[1].collider);
            Host.Step();
            Assert.True(halves[0].behavior.canBeHit);

            Kill(halves);
            // The two halves split into four quarters; the level is won only when the last of them
            // is down, not after three.
            Boss4Monster[] quarters = Enumerable.Range(0, 4).Select(i => Find<Boss4Monster>("boss4_2_" + i)).ToArray();
            Kill(quarters.Take(3).ToArray());
            Assert.True(SingletonScript<LevelAttribute>.Instance.isPlaying);
            Assert.Null(GameObject.Find(Anchor + "/successpanel"));
            Kill(quarters[3]);
            Assert.NotNull(GameObject.Find(Anchor + "/successpanel"));
            Assert.Equal(1, Profile.bossLevels[3].isPassed);
        }

        [Fact]
        public void RestartAfterAFailPutsTheBigBossBackAndSplitsItAfresh()
        {
            LoadLevel("Boss4", Boss4);
            Boss4Monster big = Find<Boss4Monster>("boss4");
            Kill(big);
            Boss4Monster half = Find<Boss4Monster>("boss4_1_0");
            Kill(half);
            Assert.NotNull(GameObject.Find("boss4_2_1"));
            // 2.1 seconds pass before each touch so it can hurt again; at most 5 touches are tried
            // until the fail panel opens.
            for (int touches = 0; touches < 5 && GameObject.Find(Anchor + "/failpanel") == null; touches++)
            {
                Host.Run(2.1f);
                Touch(Find<Boss4Monster>("boss4_2_0"));
                Host.Step();
            }
            int energy = Profile.getInt(GameAttribute.DataType.energy);
            // The restart puts the big boss back, active, at its start position at once. After one
            // frame it has cost 1 energy and refilled health and the boss's 720 hit points. It
            // also leaves one hp sprite at full scale and no Boss4Monster but boss4 active.
            Click(Anchor + "/failpanel/fail_normal_restart_button");
            Assert.True(big.gameObject.activeSelf);
            Assert.Equal(new Vector3(0, 0, 10), big.transform.position);
            Host.Step();
            Assert.Equal(energy - 1, Profile.getInt(GameAttribute.DataType.energy));
            Assert.Equal("250/250", Text(Health));
            Assert.Equal(720, big.GetComponent<HpScript>().currentHp);
            Transform shown = Assert.Single(GameObject.Find(Anchor + "/HpBar").GetComponentsInChildren<UISprite>().Select(w => w.transform), t => t.name == "hp");
            Assert.Equal(1, shown.localScale.x);
            Assert.Equal(new[] { "boss4" }, UnityEngine.Object.FindObjectsOfType(typeof(Boss4Monster)).Cast<Boss4Monster>().Where(b => b.gameObject.activeSelf).Select(b => b.name));

            Kill(big);
            Kill(half);
            // Killing the big boss and half 0 again splits only half 0, so just boss4_2_0 and
            // boss4_2_1 are found.
            Assert.Equal(new[] { true, true, false, false }, Enumerable.Range(0, 4).Select(i => GameObject.Find("boss4_2_" + i) != null));
        }

        [Fact]
        public void SaveMeAfterARestartPutsTheSmallBossesBackWhereTheyLastAppeared()
        {
            Profile.setInt(GameAttribute.DataType.gem, 5);
            LoadLevel("Boss4", Boss4);
            Boss4Monster big = Find<Boss4Monster>("boss4");
            Kill(big);
            Host.Run(1);
            SingletonScript<SingletonAttribute>.Instance.reset();
            GameObject.Find("player").transform.position = new Vector3(-8, 0, 3);
            Kill(big);
            Boss4Monster half = Find<Boss4Monster>("boss4_1_0");
            // The half's position right after it appears is where save me must put it back, though
            // the touches move it away.
            Vector3 home = half.transform.position;
            for (int touches = 0; touches < 5 && GameObject.Find(Anchor + "/failpanel") == null; touches++)
            {
                Host.Run(2.1f);
                Touch(half);
                Host.Step();
            }
            Assert.NotEqual(home, half.transform.position);
            Click(Anchor + "/failpanel/fail_continue_button");
            Assert.Equal(home, half.transform.position);
        }

        [Fact]
        public void PauseHoldsTheBossItsAnimationAndEffectsAndSaveMePutsItBack()
        {
            Profile.setInt(GameAttribute.DataType.gem, 5);
            LoadLevel("Boss3", Boss3);
            Boss3Monster boss = Find<Boss3Monster>("Mon_kela_02");
            ParticleSystem warning = Find<ParticleSystem>("Mon_kela_02/warning(Clone)");
            Until(() => warning.isPlaying);
            // While paused the boss's animation is disabled, the attack clip's time holds, the
            // warning effect is paused and the shock wave never starts; unpausing turns animation
            // and warning back on.
            SingletonScript<SingletonAttribute>.Instance.isPaused = true;
            Host.Step();
            Vector3 at = boss.transform.position;
            float time = boss.animation["attack"].time;
            Host.Run(3);
            Assert.False(boss.animation.enabled);
            Assert.True(warning.isPaused);
            Assert.Equal(time, boss.animation["attack"].time);
            Assert.False(Find<ParticleSystem>("Mon_kela_02/chongjibo_1(Clone)").isPlaying);
            SingletonScript<SingletonAttribute>.Instance.isPaused = false;
            Host.Step();
            Assert.True(boss.animation.enabled);
            Assert.True(warning.isPlaying);

            for (int touches = 0; touches < 8 && GameObject.Find(Anchor + "/failpanel") == null; touches++)
            {
                Host.Run(2.1f);
                Touch(boss);
                Host.Step();
            }
            Assert.NotEqual(new Vector3(0, 0, 10), boss.transform.position);
            Click(Anchor + "/failpanel/fail_continue_button");
            // Save me puts the boss back at its start position, (0, 0, 10).
            Assert.Equal(new Vector3(0, 0, 10), boss.transform.position);
        }

        [Fact]
        public void LauncherBulletFliesItsTimeAndIsRecycledForTheNextShot()
        {
            // The bullet prefab is both registered as the resource prefab/bullet and set on the
            // launcher, with a 1 second delay and 0.5 seconds of flight per bullet.
            GameObject prefab = new GameObject("bullet");
            prefab.AddComponent<BulletScript>();
            Host.AddResource("prefab/bullet", prefab);
            Scripted<BulletLacucherScript>("launcher", l =>
            {
                l.bullet = prefab;
                l.delayTime = 1;
                l.durationOfBullet = 0.5f;
            });
            Host.Run(1.1f);
            GameObject bullet = GameObject.Find("bullet(Clone)");
            Assert.NotNull(bullet);
            Host.Run(0.3f);
            Assert.True(bullet.transform.position.z > 1.5f);
            // At 1.7 seconds the bullet seen at 1.1 is inactive. By 2.3 seconds it is active again
            // with z under 2.5 and is the same object, so the bullet is reused rather than cloned
            // anew.
            Host.Run(0.3f);
            Assert.False(bullet.activeSelf);
            Host.Run(0.6f);
            Assert.True(bullet.activeSelf);
            Assert.True(bullet.transform.position.z < 2.5f);
            Assert.Same(bullet, GameObject.Find("bullet(Clone)"));
        }
    }
}
