/*
 * Plays a named clip by crossfading from the current one.
 */
using UnityEngine;

public class MonsterAnimationManger : MonoBehaviour
{
    public void play(string name)
    {
        animation.CrossFade(name);
    }
}
