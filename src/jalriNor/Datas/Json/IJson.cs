/*
 * Objects implementing Parse fill their own members from a JSON string.
 */
namespace jalriNor.Datas.Json
{
    /// <summary>
    /// jsonData类,用于把json对象到实体对象映射
    /// </summary>
    public interface IJson
    {
        void Parse(string json);
    }
}
