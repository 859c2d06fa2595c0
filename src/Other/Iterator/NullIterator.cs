/*
 * Empty iterator: always done, current item always null, and First and Next do nothing.
 */
namespace SelveTra.Other.Iterator
{
    public sealed class NullIterator<T> : Iterator<T> where T : class
    {
        public T CurrentItem()
        {
            return null;
        }

        public void First()
        {
        }

        public bool IsDone()
        {
            return true;
        }

        public void Next()
        {
        }
    }
}
