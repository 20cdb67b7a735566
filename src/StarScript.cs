/*
 * On collect, finds the HUD star slot numbered starCount + 1 and starts the star flight from the
 * item's UI position to it. For example, with 0 stars counted it targets game（normal)_star1.
 */
using UnityEngine;
using jalriNor.Unity;

/// <summary>
/// 星星 飞到界面上的星星后计数
/// </summary>
public class StarScript : CollectItemScript
{
    protected override void collect()
    {
        Transform title = GameObject.Find("UI Root/Camera/Anchor/game（normal)panel/game（normal)_title").transform;
        Transform star = title.FindChild("game（normal)_star" + (SingletonScript<LevelAttribute>.Instance.starCount + 1));
        SingletonObject<UIActionManger>.instance.StartStarAction(getUIPosition(), star.position);
    }
}
