/*
 * Snapshots the local transform of the object and every descendant when it wakes, so reset can
 * undo any movement, rotation or scaling before the object is reused.
 */
using UnityEngine;

/// <summary>
/// 跑酷道具基类 砖块、问号箱回收再用前reset回到原样
/// </summary>
public class ItemBaseScriptForRun : ItemBaseScript
{
    private Transform[] parts;
    private Vector3[] positions;
    private Quaternion[] rotations;
    private Vector3[] scales;

    public override void awake()
    {
        // Includes the object's own transform and inactive descendants.
        parts = GetComponentsInChildren<Transform>(true);
        positions = new Vector3[parts.Length];
        rotations = new Quaternion[parts.Length];
        scales = new Vector3[parts.Length];
        for (int i = 0; i < parts.Length; i++)
        {
            positions[i] = parts[i].localPosition;
            rotations[i] = parts[i].localRotation;
            scales[i] = parts[i].localScale;
        }
    }

    public virtual void reset()
    {
        for (int i = 0; i < parts.Length; i++)
        {
            // Tweens are stopped first so a running one cannot overwrite the restored values.
            iTween.Stop(parts[i].gameObject);
            parts[i].localPosition = positions[i];
            parts[i].localRotation = rotations[i];
            parts[i].localScale = scales[i];
        }
    }
}
