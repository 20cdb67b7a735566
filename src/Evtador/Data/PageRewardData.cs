/*
 * A page's id, four reward counters and an unlock flag, converted to and from LitJson under
 * matching keys.
 */
using LitJson;
using UnityEngine;

namespace Evtador.Data
{
    /**
     * 关卡关卡数据类
     */
    public class PageRewardData
    {
        /**
         * 关卡ID
         */
        public int pageId;

        /**
         * 奖励0
         */
        public int reward1 = 0;

        /**
         * 奖励1
         */
        public int reward2 = 0;

        /**
         * 奖励2
         */
        public int reward3 = 0;

        /**
         * 奖励3
         */
        public int reward4 = 0;

        /**
         * 是否解锁
         */
        public int unlock = 1;

        public PageRewardData(int id)
        {
            // Only page 1 starts with unlock 0; every other id keeps the default 1.
            this.pageId = id;
            if (pageId == 1)
            {
                unlock = 0;
            }
        }

        /// <summary>
        /// Leaves pageId at 0 and unlock at 1 until init overwrites every field from JSON.
        /// </summary>
        public PageRewardData()
        {

        }

        /* Function */
        public PageRewardData init(JsonData data)
        {
            // All six keys are read as ints, and init returns this for chaining; toJson writes the
            // same keys, so the two round-trip.
            pageId = (int)data["pageId"];
            reward1 = (int)data["reward1"];
            reward2 = (int)data["reward2"];
            reward3 = (int)data["reward3"];
            reward4 = (int)data["reward4"];
            unlock = (int)data["unlock"];

            return this;
        }

        public JsonData toJson()
        {
            JsonData data = new JsonData();

            data["pageId"] = pageId;
            data["reward1"] = reward1;
            data["reward2"] = reward2;
            data["reward3"] = reward3;
            data["reward4"] = reward4;
            data["unlock"] = unlock;

            return data;
        }

    }
}
