/*
 * Keeps every item it has ever created. Get returns the first released item and marks it in use,
 * or returns null if none is free. Add wraps a new object through the subclass's NewRecycleItem
 * and stores it as already in use.
 */
using UnityEngine;
using System.Collections.Generic;

// 回收池：放回的项留着，下次再用
public abstract class AbsRecycle<T> where T : AbsRecycleItem
{
    private List<T> items = new List<T>();

    public abstract T NewRecycleItem(Object newObj);

    //取一个放回的项，没有时返回null
    public T Get()
    {
        // Items are scanned in the order they were added, so the earliest free item is reused
        // first.
        for (int i = 0; i < items.Count; i++)
        {
            if (!items[i].IsUsing())
            {
                items[i].Retain();
                return items[i];
            }
        }
        return null;
    }

    //新对象加入回收池，记为在用
    public T Add(Object newObj)
    {
        T item = NewRecycleItem(newObj);
        item.Retain();
        items.Add(item);
        return item;
    }
}
