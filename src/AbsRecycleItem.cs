// 回收池中的一项：取出时Retain，放回时Release
public abstract class AbsRecycleItem
{
    public abstract void Retain();

    public abstract void Release();

    /// <summary>
    /// The pool's Get reuses an item only while this returns false.
    /// </summary>
    public abstract bool IsUsing();
}
