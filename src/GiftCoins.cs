/*
 * Scatters each child coin outward in a ring and lets it fall back to its start height. It then
 * pulls the coins to the player, adding one gold per caught coin, and destroys the whole group
 * once the last coin is caught.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// 大金币吃到后弹出的金币 向四周弹开，再飞向主角，每个算一个金币
/// </summary>
public class GiftCoins : MonoBehaviour
{
    public float speed = 5f;
    public float time = 0.5f;

    public void start(Vector3 position)
    {
        transform.position = position;
        StartCoroutine(emit());
    }

    IEnumerator emit()
    {
        List<Transform> coins = new List<Transform>();
        List<Vector3> velocities = new List<Vector3>();
        foreach (Transform coin in transform)
        {
            coin.gameObject.SetActiveRecursively(true);
            coin.localPosition = Vector3.zero;
            // Coin k of n is launched at angle 360k/n around the vertical axis, with upward speed
            // equal to speed and outward speed equal to speed/2.
            velocities.Add(Quaternion.Euler(0, 360f * coins.Count / transform.childCount, 0) * new Vector3(0, speed, speed / 2));
            coins.Add(coin);
        }
        //弹开，落回原来的高度
        float gravity = speed * 2 / time;
        float t = time;
        while (t > 0)
        {
            t -= Time.deltaTime;
            for (int i = 0; i < coins.Count; i++)
            {
                coins[i].position += velocities[i] * Time.deltaTime;
                velocities[i] += Vector3.down * gravity * Time.deltaTime;
            }
            yield return null;
        }
        while (coins.Count > 0)
        {
            Vector3 target = Controller.instance.transform.position;
            // Walking backwards lets RemoveAt drop a caught coin without skipping the next one.
            for (int i = coins.Count - 1; i >= 0; i--)
            {
                coins[i].position = Vector3.MoveTowards(coins[i].position, target, Controller.instance.MaxSpeedMove * Time.deltaTime * 3);
                if (Vector3.Distance(coins[i].position, target) < 0.5f)
                {
                    SingletonObject<SoundManager>.instance.PlayingSound("GetCoin");
                    SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.addGold, 1);
                    coins[i].gameObject.SetActiveRecursively(false);
                    coins.RemoveAt(i);
                }
            }
            yield return null;
        }
        Destroy(gameObject);
    }
}
