/*
 * Orders objects by a list of properties that is parsed once from a string. Setting SortString
 * turns it into pairs of PropertyInfo and a descending flag. Compare then reads those properties
 * by reflection on every call. SortString must be set before any comparing: with no keys, every
 * pair compares equal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace XgaCSharp.BELLATIXClasses
{
    /// <summary>
    /// Compares objects by the public properties named in SortString, e.g. "EquipmentName DESC, Start":
    /// each property ascending unless followed by DESC, later properties breaking ties of earlier ones.
    /// </summary>
    public class Sorter<T> : IComparer<T>
    {
        private List<KeyValuePair<PropertyInfo, bool>> _keys = new List<KeyValuePair<PropertyInfo, bool>>();
        private string _sortString = "";

        public string SortString
        {
            get { return _sortString; }
            set
            {
                _sortString = value;
                _keys.Clear();
                foreach (string part in value.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // Words after the second are ignored, and any second word other than DESC
                    // (such as ASC) means ascending.
                    string[] words = part.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    PropertyInfo property = typeof(T).GetProperty(words[0]);
                    if (property == null)
                    {
                        throw new ArgumentException("No property " + words[0] + " on " + typeof(T).Name);
                    }
                    bool descending = words.Length > 1 && words[1].Equals("DESC", StringComparison.OrdinalIgnoreCase);
                    _keys.Add(new KeyValuePair<PropertyInfo, bool>(property, descending));
                }
            }
        }

        public int Compare(T x, T y)
        {
            foreach (KeyValuePair<PropertyInfo, bool> key in _keys)
            {
                // Comparer.Default puts null before any value and uses each value's IComparable;
                // strings compare by the current culture, and two values of unrelated types throw
                // ArgumentException.
                int result = Comparer.Default.Compare(key.Key.GetValue(x, null), key.Key.GetValue(y, null));
                if (result != 0)
                {
                    // For example, with "Start DESC" an earlier start gives a result of -1, which
                    // is returned as 1, so the earlier session sorts later.
                    return key.Value ? -result : result;
                }
            }
            return 0;
        }
    }
}
