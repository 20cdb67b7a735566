/*
 * Holds Inspector-set speed and timing values and a platform-center object, and ends the level by
 * raising levelEnd through SingletonAttribute when bossDied is called.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

namespace Evtador.Game.Level.Level3
{
    /// <summary>
    /// Boss3关卡的设置 Boss死亡即过关
    /// </summary>
    public class BossLevel3 : MonoBehaviour
    {
        public float moveSpeed = 2f;
        public float weakTime = 1.0f;
        public float attackTime = 4.0f;
        public float attack2Time = 4.0f;
        public float attackInterval = 5;
        //平台中心
        public GameObject giftPoint;

        public void bossDied()
        {
            SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.levelEnd);
        }
    }
}
