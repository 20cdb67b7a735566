/*
 * Declares generic key-value access: the base interface takes key and value types on each call,
 * and the two generic forms redeclare the same four operations with method-level type parameters.
 */
namespace jalriNor.Cs.KeyValue
{
    public interface IKeyValue
    {
        TValue GetValue<TKey, TValue>(TKey key);

        void SetValue<TKey, TValue>(TKey key, TValue value);

        bool ContainsKey<TKey, TValue>(TKey key);

        bool ContainsValue<TKey, TValue>(TValue value);

    }

    public interface IKeyValue<TKey> : IKeyValue
    {
        /// <summary>
        /// new hides the base member, so a call reaches this one only through an
        /// IKeyValue&lt;TKey&gt; reference.
        /// </summary>
        new TValue GetValue<T0, TValue>(T0 key);

        new void SetValue<T0, TValue>(T0 key, TValue value);

        new bool ContainsKey<T0, TValue>(T0 key);

        new bool ContainsValue<T0, TValue>(TValue value);
    }

    public interface IKeyValue<TKey, TValue> : IKeyValue
    {
        T1 GetValue<T0, T1>(T0 key);

        void SetValue<T0, T1>(T0 key, T1 value);

        bool ContainsKey<T0, T1>(T0 key);

        bool ContainsValue<T0, T1>(T1 value);
    }
}
