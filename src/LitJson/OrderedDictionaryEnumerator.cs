/*
 * Adapts a generic enumerator of string/JsonData pairs to the non-generic IDictionaryEnumerator
 * interface. Every member forwards to the wrapped enumerator, so position, MoveNext and Reset
 * behave exactly as it does. Current boxes a new DictionaryEntry built from the current pair,
 * while Key and Value read that pair directly.
 */
using System.Collections;
using System.Collections.Generic;

namespace LitJson
{
    internal class OrderedDictionaryEnumerator : IDictionaryEnumerator
    {
        IEnumerator<KeyValuePair<string, JsonData>> list_enumerator;


        public object Current
        {
            get
            {
                return Entry;
            }
        }

        public DictionaryEntry Entry
        {
            get
            {
                KeyValuePair<string,JsonData> curr = list_enumerator.Current;
                return new DictionaryEntry (curr.Key, curr.Value);
            }
        }

        public object Key
        {
            get
            {
                return list_enumerator.Current.Key;
            }
        }

        public object Value
        {
            get
            {
                return list_enumerator.Current.Value;
            }
        }


        public OrderedDictionaryEnumerator (IEnumerator<KeyValuePair<string, JsonData>> enumerator)
        {
            list_enumerator = enumerator;
        }


        public bool MoveNext ()
        {
            return list_enumerator.MoveNext ();
        }

        public void Reset ()
        {
            list_enumerator.Reset ();
        }
    }
}
