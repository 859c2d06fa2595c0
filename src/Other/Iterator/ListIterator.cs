/*
 * Cursor over a List. First resets to index 0, Next advances, and IsDone reports running off the
 * end. CurrentItem returns null past the end instead of throwing.
 */
using System.Collections.Generic;

namespace SelveTra.Other.Iterator
{
    //可用泛型来约束具体哪个类可以被调用
    public class ListIterator<Item> : Iterator<Item> where Item : class
    {
        private readonly List<Item> _list;
        /// <summary>
        /// Defaults to 0, so iteration works without First. Next past the end keeps IsDone true
        /// because the check uses &gt;=.
        /// </summary>
        private int _current;

        public ListIterator(List<Item> list)
        {
            this._list = list;
        }

        public void First()
        {
            _current = 0;
        }

        public void Next()
        {
            _current++;
        }

        public bool IsDone()
        {
            return _current >= _list.Count;
        }

        public Item CurrentItem()
        {
            if (IsDone())
            {
                return null;
            }
            return _list[_current];
        }
    }
}
