/*
 * On getGift, plays one coin sound and raises one addGold event per unit of gold, then floats the
 * gift straight up and hides it.
 */
using System.Collections;
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 砖块里的礼物 弹出时主角得到金币
/// </summary>
public class GiftScript : MonoBehaviour
{
    public int gold = 5;
    public float height = 2f;
    public float time = 0.5f;

    public void getGift()
    {
        SingletonObject<SoundManager>.instance.PlayingSound("GetCoin");
        for (int i = 0; i < gold; i++)
            SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.addGold, 1);
        StartCoroutine(jump());
    }

    //向上弹出后消失
    IEnumerator jump()
    {
        float t = time;
        while (t > 0)
        {
            t -= Time.deltaTime;
            // The gift moves at a constant height/time, for example 2/0.5 = 4 units per second, so
            // the total climb is about height.
            transform.Translate(Vector3.up * height / time * Time.deltaTime, Space.World);
            yield return null;
        }
        gameObject.SetActiveRecursively(false);
    }
}
