/*
 * Reusable break effect: play moves it, activates it, restarts every child particle system and
 * schedules end to hide it after time seconds.
 */
using UnityEngine;

/// <summary>
/// 砖块碎裂的特效 播放后隐藏，可重复使用
/// </summary>
public class BreakScript : MonoBehaviour
{
    public float time = 1f;

    public void play(Vector3 position)
    {
        // Cancelling the pending end means a replay before it fires gets its full time.
        CancelInvoke("end");
        transform.position = position;
        gameObject.SetActiveRecursively(true);
        foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>())
        {
            p.Play(false);
        }
        Invoke("end", time);
    }

    void end()
    {
        gameObject.SetActiveRecursively(false);
    }
}
