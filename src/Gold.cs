/*
 * A pooled coin group whose reserve size depends on the device tier, and which restores its eaten
 * coins when an object is returned.
 */
using UnityEngine;
using jalriNor.Unity;

public class Gold : Atom
{
    public Gold(GameObject prefab)
        : base(prefab)
    {
        if (SysInfoManager.IsSysLevelHigh)
        {
            reserveCount = 6;
        }
        else if (SysInfoManager.IsSysLevelMid)
        {
            reserveCount = 4;
        }
        else
        {
            reserveCount = 3;
        }
    }

    public override void delete(GameObject go)
    {
        //吃掉的金币放回原处
        CoinScript[] coins = go.GetComponentsInChildren<CoinScript>(true);
        for (int i = 0; i < coins.Length; i++)
        {
            coins[i].reset();
        }
        base.delete(go);
    }
}
