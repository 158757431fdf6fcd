using System.Collections.Generic;

namespace PelmeRa
{
    /// <summary>
    /// A one-to-one map that is looked up by key and by value.
    /// </summary>
    public class BiDictionary<K, V>
    {
        private readonly Dictionary<K, V> byKey = new Dictionary<K, V>();
        private readonly Dictionary<V, K> byValue = new Dictionary<V, K>();

        public int Count => byKey.Count;

        public ICollection<V> Values => byKey.Values;

        /// <summary>
        /// Setting a key that is there replaces its value.
        /// </summary>
        public V this[K key]
        {
            get { return byKey[key]; }
            set
            {
                if (byKey.TryGetValue(key, out V old))
                    byValue.Remove(old);
                byKey[key] = value;
                byValue[value] = key;
            }
        }

        /// <summary>
        /// Throws when the key or the value is there already.
        /// </summary>
        public void Add(K key, V value)
        {
            byValue.Add(value, key);
            byKey.Add(key, value);
        }

        public bool ContainsKey(K key) { return byKey.ContainsKey(key); }

        public K getKeyByValue(V value) { return byValue[value]; }
    }
}
