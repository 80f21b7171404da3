/*
 * Keeps ints in the object list of CollectionBase: Add stores a boxed value and the indexer
 * unboxes it on read.
 */
using System.Collections.Generic;

namespace ELRIREL.Collection
{
    public class IntegerCollection : System.Collections.CollectionBase
    {
        #region Properties

        public int this[int n]
        {
            get { return (int)base.List[n]; }
            set { base.List[n] = value; }
        }

        #endregion

        #region Methods

        public void Add(int n)
        {
            List.Add(n);
        }

        #endregion

    }
}
