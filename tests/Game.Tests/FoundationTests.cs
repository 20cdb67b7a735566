/*
 * Tests pieces that the scenes depend on. LevelTag reads the loaded level's name for its type and
 * ids. GameObjectPool finds a registered panel while it is hidden and drops it after a level load.
 * StringUtils formats countdowns and times.
 */
using jalriNor.Utils;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests : GameTest
    {
        [Fact]
        public void LevelTagReadsTheLoadedLevel()
        {
            // "level7" is a normal level with mission 1000 + 7; "Boss2" gives 2000 + 2; a fast
            // level has mission −1; a tutorial uses mission 1001 with attack coefficient 0.
            Application.LoadLevel("level7");
            Host.Step();
            LevelTag tag = LevelTag.instance;
            Assert.Equal(LevelTag.LTYPE.normal, tag.lType);
            Assert.Equal(7, tag.levelId);
            Assert.Equal(1007, tag.MissionId);
            Assert.Equal(12, tag.AttackCoefficient);
            Assert.False(tag.isBoss);

            Application.LoadLevel("Boss2");
            Host.Step();
            tag = LevelTag.instance;
            Assert.True(tag.isBoss);
            Assert.Equal(2, tag.levelId);
            Assert.Equal(2002, tag.MissionId);
            Assert.Equal(16, tag.AttackCoefficient);

            Application.LoadLevel("Fast3");
            Host.Step();
            Assert.Equal(LevelTag.LTYPE.fast, LevelTag.instance.lType);
            Assert.Equal(3, LevelTag.instance.levelId);
            Assert.Equal(-1, LevelTag.instance.MissionId);

            Application.LoadLevel("Tutorial1");
            Host.Step();
            Assert.True(LevelTag.instance.isTutorial);
            Assert.Equal(1001, LevelTag.instance.MissionId);
            Assert.Equal(0, LevelTag.instance.AttackCoefficient);

            Application.LoadLevel("MainUI");
            Host.Step();
            Assert.Equal(LevelTag.LTYPE.main, LevelTag.instance.lType);
        }

        [Fact]
        public void PoolFindsARegisteredPanelWhileItIsHidden()
        {
            GameObject panel = Add("UI Root/Camera/Anchor/loadingpanel", typeof(GameObjectPoolRegister));
            // Once the panel is hidden GameObject.Find no longer sees it, but the pool still
            // returns the same object.
            panel.SetActiveRecursively(false);
            Assert.Null(GameObject.Find("UI Root/Camera/Anchor/loadingpanel"));
            Assert.Same(panel, GameObjectPool.Instance.Find("loadingpanel"));

            // After a new level loads, the pool no longer returns the panel.
            Application.LoadLevel("MainUI");
            Host.Step();
            Assert.Null(GameObjectPool.Instance.Find("loadingpanel"));
        }

        [Fact]
        public void CountdownsAndTimesAreFormatted()
        {
            Assert.Equal("02:05", StringUtils.ToMinutes(125));
            // 100 − 10 leaves 90 seconds, shown as "01:30"; 10 − 3 leaves 7, padded to "07".
            Assert.Equal("01:30", StringUtils.ToMinutesCountDown(100f, 10f));
            Assert.Equal("07", StringUtils.ToSecondsCountDown(10f, 3f));
            Assert.Equal("12", StringUtils.ToSeconds(12));
            long hour = 3600 * 1000;
            // ToCountDown works in milliseconds: 3 h 25 min 9 s gives "03:25:09", 53 hours becomes
            // "2d 5h", and when the elapsed time passes the total the result is "00:00:00".
            Assert.Equal("03:25:09", StringUtils.ToCountDown(3 * hour + 25 * 60000 + 9000, 0));
            Assert.Equal("2d 5h", StringUtils.ToCountDown(53 * hour, 0));
            Assert.Equal("00:00:00", StringUtils.ToCountDown(1000, 5000));
        }
    }
}
