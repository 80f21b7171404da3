/*
 * Extends the framework StringCollection with a constructor that fills it from an array, a removal
 * of repeated strings that keeps each value's last occurrence, and a copy into a generic
 * List<string>.
 */
using System;
using System.Collections.Generic;

namespace ELRIREL.Collection
{
    public class ELRIRELStringCollection : System.Collections.Specialized.StringCollection
    {
        public ELRIRELStringCollection(string[] arr)
        {
            foreach (string s in arr)
            {
                this.Add(s);
            }
        }

        /// <summary>
        /// Index i is marked when the same string occurs again later, so for each repeated value
        /// every occurrence but the last is removed: {"a","b","a"} marks index 0 and becomes
        /// {"b","a"}. A null collection is left as it is. The == comparison is ordinal and
        /// case-sensitive.
        /// </summary>
        public static void RemoveDuplicates(ELRIRELStringCollection coll)
        {
            if (null == coll)
            {
                return;
            }

            List<int> indexToDelete = new 
                System.Collections.Generic.List<int>();

            for (int i = 0; i < coll.Count; i++)
            {
                bool has = false;
                for (int j = i + 1; j < coll.Count; j++)
                {
                    if (coll[i] == coll[j])
                    {
                        has = true;                        
                    }
                }
                if (has)
                {
                    indexToDelete.Add(i);
                }
            }

            // Indexes were gathered in ascending order; removing the highest first keeps the lower
            // ones pointing at the right items.
            indexToDelete.Reverse();

            for (int i = 0; i < indexToDelete.Count; i++)
            {
                coll.RemoveAt(indexToDelete[i]);
            }
        }

        public void RemoveDuplicates()
        {
            RemoveDuplicates(this);
        }

        public static List<string> ConvertToList(System.Collections.Specialized.StringCollection coll)
        {
            List<string> result = new List<string>(coll.Count);
            foreach (string s in coll)
            {
                result.Add(s);
            }

            return result;
        }
    }
}
