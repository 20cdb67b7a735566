using UnityEngine;
using Xunit;

namespace Game.Tests
{
    // Monsters, bosses and the items around them that need no level scene. The rest wait on the
    // level fixture (HUD, LevelAttribute, the player) that issue 9's tests bring.
    public class MonsterTests : GameTest
    {
        [Fact]
        public void LauncherBulletFliesItsTimeAndIsRecycledForTheNextShot()
        {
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
            Host.Run(0.3f);
            Assert.False(bullet.activeSelf);
            Host.Run(0.6f);
            Assert.True(bullet.activeSelf);
            Assert.True(bullet.transform.position.z < 2.5f);
            Assert.Same(bullet, GameObject.Find("bullet(Clone)"));
        }
    }
}
