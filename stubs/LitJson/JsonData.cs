// Stand-in for the LitJson library's JsonData: the JSON value that the game builds and reads
// for its saved characters, levels and page rewards and for the hat offsets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace LitJson
{
    public class JsonData
    {
        private object value;
        private List<JsonData> array;
        private Dictionary<string, JsonData> obj;

        public JsonData()
        {
        }

        private JsonData(object value)
        {
            this.value = value;
        }

        public bool IsArray
        {
            get { return array != null; }
        }

        public JsonData this[string key]
        {
            // In this stub, a JsonData holding no object throws NullReferenceException. LitJson
            // instead turns an untyped value into an empty object and throws
            // InvalidOperationException for arrays and scalars. A missing key throws
            // KeyNotFoundException in both.
            get { return obj[key]; }
            set
            {
                if (obj == null)
                {
                    // LitJson throws InvalidOperationException when the value is already an array
                    // or scalar; this stub adds an object part beside it instead, and Write then
                    // emits only the object.
                    obj = new Dictionary<string, JsonData>();
                }
                obj[key] = value;
            }
        }

        public JsonData this[int index]
        {
            // Only arrays can be read by position here, whereas LitJson also reads an object's
            // values by position in insertion order.
            get { return array[index]; }
        }

        public void Add(JsonData item)
        {
            if (array == null)
            {
                array = new List<JsonData>();
            }
            array.Add(item);
        }

        public string ToJson()
        {
            MemoryStream stream = new MemoryStream();
            using (Utf8JsonWriter writer = new Utf8JsonWriter(stream))
            {
                Write(writer, this);
            }
            return Encoding.UTF8.GetString(stream.ToArray());
        }

        internal static JsonData FromElement(JsonElement element)
        {
            JsonData data = new JsonData();
            switch (element.ValueKind)
            {
                case JsonValueKind.Object:
                    data.obj = new Dictionary<string, JsonData>();
                    foreach (JsonProperty property in element.EnumerateObject())
                    {
                        data.obj[property.Name] = FromElement(property.Value);
                    }
                    return data;
                case JsonValueKind.Array:
                    data.array = new List<JsonData>();
                    foreach (JsonElement item in element.EnumerateArray())
                    {
                        data.array.Add(FromElement(item));
                    }
                    return data;
                case JsonValueKind.String:
                    data.value = element.GetString();
                    return data;
                case JsonValueKind.Number:
                    string raw = element.GetRawText();
                    if (raw.IndexOfAny(new char[] { '.', 'e', 'E' }) >= 0)
                        data.value = element.GetDouble();
                    else if (element.TryGetInt32(out int i))
                        data.value = i;
                    else
                        data.value = element.GetInt64();
                    return data;
                case JsonValueKind.True:
                case JsonValueKind.False:
                    data.value = element.GetBoolean();
                    return data;
                default:
                    return null;
            }
        }

        private static void Write(Utf8JsonWriter writer, JsonData data)
        {
            if (data == null)
            {
                writer.WriteNullValue();
            }
            else if (data.obj != null)
            {
                writer.WriteStartObject();
                foreach (KeyValuePair<string, JsonData> pair in data.obj)
                {
                    writer.WritePropertyName(pair.Key);
                    Write(writer, pair.Value);
                }
                writer.WriteEndObject();
            }
            else if (data.array != null)
            {
                writer.WriteStartArray();
                foreach (JsonData item in data.array)
                {
                    Write(writer, item);
                }
                writer.WriteEndArray();
            }
            else if (data.value is string)
            {
                writer.WriteStringValue((string)data.value);
            }
            else if (data.value is bool)
            {
                writer.WriteBooleanValue((bool)data.value);
            }
            else if (data.value is double)
            {
                // as LitJson does, a whole double keeps its decimal point
                string number = ((double)data.value).ToString("R", CultureInfo.InvariantCulture);
                if (number.IndexOfAny(new char[] { '.', 'E' }) < 0)
                    number += ".0";
                writer.WriteRawValue(number);
            }
            else if (data.value is int || data.value is long)
            {
                writer.WriteNumberValue(Convert.ToInt64(data.value));
            }
            else
            {
                writer.WriteNullValue();
            }
        }

        public static implicit operator JsonData(int data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(long data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(double data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(bool data)
        {
            return new JsonData(data);
        }

        public static implicit operator JsonData(string data)
        {
            return new JsonData(data);
        }

        // as in LitJson, a cast to another type than the one held throws
        public static explicit operator int(JsonData data)
        {
            if (!(data.value is int))
                throw new InvalidCastException("Instance of JsonData doesn't hold an int");
            return (int)data.value;
        }

        public static explicit operator long(JsonData data)
        {
            if (!(data.value is long) && !(data.value is int))
                throw new InvalidCastException("Instance of JsonData doesn't hold a long");
            return Convert.ToInt64(data.value);
        }

        public static explicit operator double(JsonData data)
        {
            if (!(data.value is double))
                throw new InvalidCastException("Instance of JsonData doesn't hold a double");
            return (double)data.value;
        }

        public static explicit operator bool(JsonData data)
        {
            if (!(data.value is bool))
                throw new InvalidCastException("Instance of JsonData doesn't hold a boolean");
            return (bool)data.value;
        }

        public static explicit operator string(JsonData data)
        {
            if (!(data.value is string))
                throw new InvalidCastException("Instance of JsonData doesn't hold a string");
            return (string)data.value;
        }
    }
}
