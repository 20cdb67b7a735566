/*
 * Runs the splitting Boss4 fight. BigBoss1Died shows every boss4_1 at the fallen boss, and each
 * BigBoss2Died shows the next equal slice of boss4_2. bossDied ends the level once the death count
 * reaches the number of boss4_2 entries. splitCount and diedCount are cleared on the level reset
 * event, which is subscribed in Start and removed in OnDestroy.
 */
using UnityEngine;
using Evtador.Event;
using jalriNor.Unity;

/// <summary>
/// Boss4关卡的设置 大Boss死后分裂成Boss4_1，Boss4_1死后分裂成Boss4_2，Boss4_2全部死亡即过关
/// </summary>
public class BossLevel4 : MonoBehaviour
{
    public float moveSpeed = 2f;
    public int rollSpeed = 8;
    public float weakTime = 1f;
    public float attackTime = 4f;
    public float attackInterval = 5f;
    public float idleTime = 2f;
    //平台中心
    public GameObject giftPoint;
    //大Boss分裂出的Boss4_1
    public GameObject[] boss4_1;
    //Boss4_1依次分裂出的Boss4_2
    public GameObject[] boss4_2;

    private int splitCount;
    private int diedCount;

    void Start()
    {
        LevelAttribute.on_reset += reset;
    }

    public void OnDestroy()
    {
        LevelAttribute.on_reset -= reset;
    }

    private void reset()
    {
        splitCount = 0;
        diedCount = 0;
    }

    public void BigBoss1Died(GameObject boss)
    {
        appear(boss4_1, 0, boss4_1.Length, boss.transform.position);
    }

    public void BigBoss2Died(GameObject boss)
    {
        // boss4_2 is split evenly per boss4_1, so 6 and 3 give 2 per split, and the third call
        // (splitCount 2) uses entries 4 and 5. Integer division drops any remainder.
        int count = boss4_2.Length / boss4_1.Length;
        appear(boss4_2, splitCount * count, count, boss.transform.position);
        splitCount++;
    }

    public void bossDied()
    {
        diedCount++;
        if (diedCount >= boss4_2.Length)
        {
            SingletonScript<SingletonAttribute>.Instance.stateChange(eventType.levelEnd);
        }
    }

    //在死去的Boss处左右分开出现
    private void appear(GameObject[] bosses, int start, int count, Vector3 position)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject b = bosses[start + i];
            // Spreads the bosses 2 units apart, centred on position: a count of 2 gives offsets -1
            // and +1, and a count of 3 gives -2, 0 and +2.
            b.transform.position = position + Vector3.right * (i - (count - 1) / 2f) * 2;
            // The Monster's own position field is synced to the new spot, and HP is reset after
            // activation.
            b.GetComponent<Monster>().position = b.transform.position;
            b.SetActiveRecursively(true);
            b.GetComponent<HpScript>().reset();
        }
    }
}
