/*
 * Walks a list in order, calling ProcessItem on each item and stopping at the first one that
 * returns false.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelveTra.Other.Iterator
{
    public abstract class ListTraverser<Item> where Item : class
    {
        private ListIterator<Item> _iterator;

        public ListTraverser(List<Item> aList)
        {
            _iterator = new ListIterator<Item>(aList);
        }

        public bool Traverse()
        {
            // Starting at false means an empty list returns false. Otherwise the result is true
            // only when every item passed.
            bool result = false;
            _iterator.First();
            while (!_iterator.IsDone())
            {
                result = ProcessItem(_iterator.CurrentItem());
                if (!result)
                {
                    break; //如果遍历中遇到验证失败的控制，后面的就不检查了
                }
                _iterator.Next();
            }
            return result;
        }

        protected abstract bool ProcessItem(Item item);
    }
}
