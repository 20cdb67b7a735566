/*
 * A character's level, experience, owned flag and id, converted to and from LitJson objects under
 * the same four keys, so toJson output reads back through init.
 */
using LitJson;

namespace Evtador.Data
{
    /**
     * 关卡角色数据类
     */
    public class CharacterData
    {
        /**
         * 角色当前等级
         */
        public int lv = 1;

        /**
         * 当前经验
         */
        public int xp = 0;

        /**
         * 是否拥有
         */
        public int isOwned = 0;

        /**
         * 角色ID
         */
        public int id;

        /* Constructor*/

        public CharacterData(int id)
        {
            this.id = id;
        }

        public CharacterData()
        {

        }

        /* Function */
        public CharacterData init(JsonData data)
        {
            // Each value is cast straight to int; init returns this so it can be chained after the
            // parameterless constructor.
            xp = (int)data["xp"];
            lv = (int)data["lv"];
            isOwned = (int)data["isOwned"];
            id = (int)data["id"];

            return this;
        }

        public JsonData toJson()
        {
            JsonData data = new JsonData();

            data["xp"] = xp;
            data["lv"] = lv;
            data["isOwned"] = isOwned;
            data["id"] = id;

            return data;
        }
    }
}
