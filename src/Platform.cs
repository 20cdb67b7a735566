/*
 * A floor piece kept in a pool of inactive copies, where the pool size depends on the device tier.
 * Its length adds to the base length the depth of a particular named child's renderer.
 */
using UnityEngine;
using jalriNor.Unity;

public class Platform : Atom
{
    public Platform(GameObject prefab)
        :base(prefab)
    {
        // The pool holds 8 copies on high-tier devices, 4 on mid-tier devices and 2 on all others.
        if (SysInfoManager.IsSysLevelHigh)
        {
            reserveCount = 8;
        }
        else if (SysInfoManager.IsSysLevelMid)
        {
            reserveCount = 4;
        }
        else
        {
            reserveCount = 2;
        }
        initReserves();
    }

    private void initReserves()
    {
        for (int i = 0; i < reserveCount; i++)
        {
            GameObject go = Object.Instantiate(prefab) as GameObject;
            // Copies are made inactive so they stay hidden until they are taken from the pool.
            go.SetActiveRecursively(false);
            reserves.Add(go);
        }
    }

    protected override void calculateLength()
    {
        base.calculateLength();
        for (int i = 0; i < prefab.transform.childCount; i++)
        {
            Transform trans = prefab.transform.GetChild(i);
            if (trans.name.CompareTo("di mian_2") == 0)
            {
                // Every child with this exact name adds its renderer's z-size to the length.
                length += trans.renderer.bounds.size.z;
            }
        }
    }

    
}
