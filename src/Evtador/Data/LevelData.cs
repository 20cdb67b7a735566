/*
 * Save record for one level: an id plus int flags and a star count, read from LitJson by init and
 * written by toJson under the same key names.
 */
using LitJson;

namespace Evtador.Data
{
    /**
     * 关卡数据类
     */
    public class LevelData
    {
        /**
         * 关卡ID
         */
        public int id;

        /**
         * 是否解锁
         */
        public int isUnlock = 0;

        /**
         * 是否通关
         */
        public int isPassed = 0;

        /**
         * 星数
         */
        public int starCount = 0;

        /**
         * 是否进入过
         */
        public int firstIn = 0;

        /* Constructor*/

        public LevelData(int id)
        {
            this.id = id;
        }

        public LevelData()
        {

        }

        /* Function */
        public LevelData init(JsonData data)
        {
            // Each key must be present and hold an int for these casts to succeed.
            id = (int)data["id"];
            isUnlock = (int)data["isUnlock"];
            isPassed = (int)data["isPassed"];
            starCount = (int)data["starCount"];
            firstIn = (int)data["firstIn"];

            // Returns itself so loading can be chained, as in new LevelData().init(json).
            return this;
        }

        public JsonData toJson()
        {
            // The keys match the ones init reads, so toJson output can be loaded back by init.
            JsonData data = new JsonData();

            data["id"] = id;
            data["isUnlock"] = isUnlock;
            data["isPassed"] = isPassed;
            data["starCount"] = starCount;
            data["firstIn"] = firstIn;

            return data;
        }
    }
}
