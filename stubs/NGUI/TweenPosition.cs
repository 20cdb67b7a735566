// Stand-in for NGUI's TweenPosition: moves its transform's local position (or world position
// when worldSpace is set) from `from` to `to`.
using UnityEngine;

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace = false;

    protected override void OnUpdate(float factor)
    {
        Vector3 value = from * (1f - factor) + to * factor;
        if (worldSpace)
            transform.position = value;
        else
            transform.localPosition = value;
    }
}
