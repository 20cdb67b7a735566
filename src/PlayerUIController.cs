/*
 * Controls the menu character model: which hat is visible and which legacy animation clip plays,
 * with each clip named after its enum value. Update polls one-shot clips and switches back to
 * looping idle once they stop.
 */
using UnityEngine;

//界面里渲染的角色模型：帽子和动作
public class PlayerUIController : MonoBehaviour
{
    public enum animations
    {
        idle,
        idle2,
        win_once
    }

    //帽子1~6，场景里设置
    public GameObject[] hats;

    private animations currentSet = animations.idle;
    private bool isOnce = false;

    //hat小于1时不戴帽子
    public void setCurrentHat(int hat)
    {
        for (int i = 0; i < hats.Length; ++i)
        {
            foreach (Renderer r in hats[i].GetComponentsInChildren<Renderer>(true))
            {
                // For example, hat 2 enables only the renderers under hats[1], and hat 0 disables
                // them all.
                r.enabled = i == hat - 1;
            }
        }
    }

    //isOnce为真时播完一次回到idle
    public void setCurrentSet(animations set, bool isOnce)
    {
        currentSet = set;
        this.isOnce = isOnce;
        animation.Play(set.ToString());
    }

    void Update()
    {
        if (isOnce && !animation.IsPlaying(currentSet.ToString()))
        {
            setCurrentSet(animations.idle, false);
        }
    }
}
