/*
 * Maps parameter ids to raw byte values and enumerates them as id-value pairs. Reading an unknown
 * id through the indexer throws ParameterNotFoundException. Setting through the indexer adds or
 * replaces an entry, and GetValueOrDefault returns the supplied fallback instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace FMConfiguration
{
    public class RawParameterCollection : IEnumerable<KeyValuePair<Int32, IEnumerable<Byte>>>
    {
        public RawParameterCollection() { }

        public RawParameterCollection(IEnumerable<KeyValuePair<Int32, IEnumerable<Byte>>> src)
        {
            // ToDictionary throws ArgumentException if the source repeats an id. The byte
            // sequences are stored as given.
            parameters = src.ToDictionary(s => s.Key, s => s.Value);
        }

		/// <summary>
		/// Returns the dictionary's key view, so it reflects later additions made through the
		/// indexer.
		/// </summary>
		public IEnumerable<Int32> Ids { get { return parameters.Keys; } }

        public IEnumerable<Byte> this[Int32 i]
        {
            get
            {
                try
                {
                    return parameters[i];
                }
                catch (KeyNotFoundException)
                {
                    throw new ParameterNotFoundException(i);
                }
            }
            set { parameters[i] = value; }
        }

        public IEnumerable<Byte> GetValueOrDefault(Int32 paramId, IEnumerable<Byte> deflt)
        {
            return parameters.Keys.Contains(paramId) ? parameters[paramId] : deflt;
        }

        public IEnumerator<KeyValuePair<Int32, IEnumerable<Byte>>> GetEnumerator()
        {
            return parameters.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        private Dictionary<Int32, IEnumerable<Byte>> parameters = new Dictionary<Int32, IEnumerable<Byte>>();
    }
}
