// Stand-in for the LitJson library's JsonMapper: parses the game's saved JSON strings and the
// hats text asset into JsonData, through System.Text.Json.
using System.Text.Json;

namespace LitJson
{
    public static class JsonMapper
    {
        public static JsonData ToObject(string json)
        {
            using (JsonDocument document = JsonDocument.Parse(json))
            {
                return JsonData.FromElement(document.RootElement);
            }
        }
    }
}
