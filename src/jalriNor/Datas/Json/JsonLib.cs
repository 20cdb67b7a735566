/*
 * Converts JSON text to objects, by generic or runtime type, and back.
 */
using System;

namespace jalriNor.Datas.Json
{
    public interface JsonLib
    {

        T JsonToObject<T>(string json);

        object JsonToObject(string json, Type type);

        string ObjectToJson<T>(T t);
    }
}
