/*
 * Call First, then loop while IsDone is false, reading CurrentItem and calling Next.
 */
namespace SelveTra.Other.Iterator
{
    //迭代子接口
    public interface Iterator<Item> where Item : class
    {
        void First();//首先指向第一个节点
        void Next();        //下一个子序列
        bool IsDone();      //是否还有下一个子序列
        Item CurrentItem(); //当前子序列
    }    
}
