/*
 * Subclasses may override SetActiveRecursively; the default applies it to the whole GameObject.
 */
using UnityEngine;

/// <summary>
/// 触摸控件基类
/// </summary>
public class ZTouchBase : MonoBehaviour
{
    public virtual void SetActiveRecursively(bool isActive)
    {
        gameObject.SetActiveRecursively(isActive);
    }
}
