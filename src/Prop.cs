/*
 * Pooled obstacles, items and monsters. The type comes from parsing the name as a PropType. The
 * pool size is the type's odds weight multiplied by a device-tier factor. Length and height are
 * measured in a way that depends on the type. Deleting a prop returns it to the pool until the
 * pool is full, after which extra copies are destroyed. Block and Mystery box props are reset
 * before they are stored.
 */
using UnityEngine;

public class Prop : Atom {

    public enum PropType
    {
        Mysterybox,
        Platform,
        Spike,
        Wall,
        Wood,
        Wood2,
        Block,
        Kela,
        Mushroom,
        Dragon,
    }

    public PropType type;

    public float high;

    public int odds;

    public float moreLength = 10;

    public Prop(GameObject prefab)
        : base(prefab)
    {
        // This default of 4 is overwritten straight away by setReserveCount.
        reserveCount = 4;
        setReserveCount();
        initReserves();
    }
    private void initReserves()
    {
        for (int i = 0; i < reserveCount; i++)
        {
            GameObject go = Object.Instantiate(prefab) as GameObject;
            go.SetActiveRecursively(false);
            reserves.Add(go);
        }
    }

    public override void delete(GameObject go)
    {
        // Once the pool holds reserveCount objects, any further object is destroyed instead of
        // stored.
        if (reserves.Count >= reserveCount)
        {
            Object.Destroy(go);
            return;
        }
        // The object is detached and moved to the origin so that its next use starts from a known
        // state.
        go.transform.parent = null;
        go.transform.position = Vector3.zero;
        reserves.Add(go);
        if (type == PropType.Block || type == PropType.Mysterybox)
        {
            // The object is activated briefly because GetComponentInChildren skips inactive
            // objects by default, and it is deactivated again once reset has run.
            go.SetActiveRecursively(true);
            go.GetComponentInChildren<ItemBaseScriptForRun>().reset();
        }
        go.SetActiveRecursively(false);
    }

    private void setReserveCount()
    {
        switch (type)
        {
            case PropType.Mysterybox:
                {
                    odds = 1;
                }
                break;
            case PropType.Spike:
                {
                    odds = 2;
                }
                break;
            case PropType.Wall:
                {
                    odds = 2;
                }
                break;
            case PropType.Wood:
                {
                    odds = 3;
                }
                break;
            case PropType.Wood2:
                {
                    odds = 3;
                }
                break;
            case PropType.Platform:
                {
                    odds = 3;
                }
                break;
            case PropType.Block:
                {
                    odds = 3;
                }
                break;
            case PropType.Kela:
                {
                    odds = 2;
                }
                break;
            case PropType.Mushroom:
                {
                    odds = 2;
                }
                break;
            case PropType.Dragon:
                {
                    odds = 0;
                }
                break;
        }
        // Only Dragon has odds 0, which gives 6, 4 or 3 copies by tier. Example with odds: Spike
        // with odds 2 on a mid-tier device gets 4 × 2 = 8 copies.
        if (odds == 0)
        {
            if (jalriNor.Unity.SysInfoManager.IsSysLevelHigh)
            {
                reserveCount = 6;
            }
            else if (jalriNor.Unity.SysInfoManager.IsSysLevelMid)
            {
                reserveCount = 4;
            }
            else
            {
                reserveCount = 3;
            }
        }
        else
        {
            if (jalriNor.Unity.SysInfoManager.IsSysLevelHigh)
            {
                reserveCount = 6 * odds;
            }
            else if (jalriNor.Unity.SysInfoManager.IsSysLevelMid)
            {
                reserveCount = 4 * odds;
            }
            else
            {
                reserveCount = 3 * odds;
            }
        }
    }


    private void setType()
    {
        if (prefab != null)
        {
            // Enum.Parse is case-sensitive and throws if the name matches no PropType member.
            object objType = System.Enum.Parse(typeof(PropType), name);
            if (objType != null)
            {
                type = (PropType)objType;
            }
        }
    }

    protected override void calculateLength()
    {
        base.calculateLength();
        setType();
        switch (type)
        {
            case PropType.Mysterybox:
            case PropType.Spike:
            case PropType.Wall:
            case PropType.Wood:
            case PropType.Wood2:
            case PropType.Block:
                {
                    calculatePropLength();
                }
                break;
            case PropType.Platform:
                {
                    calculatePlatformLength();
                }
                break;
            case PropType.Kela:
            case PropType.Mushroom:
            case PropType.Dragon:
                {
                    calculateMonsterLength();
                }
                break;
        }
    }

    /// <summary>
    /// Monster sizes are fixed numbers rather than measured from renderers.
    /// </summary>
    private void calculateMonsterLength()
    {
        if (type == PropType.Kela)
        {
            length = 6.5f;
            high = 5.3f;
        }
        else if (type == PropType.Mushroom)
        {
            length = 3.3f;
            high = 3.6f;
        }
        else if (type == PropType.Dragon)
        {
            length = 3.4f;
            high = 2.7f;
        }
    }

    private void calculatePlatformLength()
    {
        for(int i = 0 ; i < prefab.transform.childCount; i++)
        {
            Transform trans = prefab.transform.GetChild(i);
            // Only the child named exactly "platform2" sets the size, and it uses that child's
            // renderer bounds.
            if (trans.name.CompareTo("platform2") == 0)
            {
                length = trans.renderer.bounds.size.z;
                high = trans.renderer.bounds.size.y;
            }
        }
    }

    private void calculatePropLength()
    {
        for (int i = 0; i < prefab.transform.childCount; i++)
        {
            Transform trans = prefab.transform.GetChild(i);

            // Each child overwrites the size, so the last child's renderer decides it. Spike
            // always gets 2.7 by 2.7, and a prefab with no children keeps the base length.
            if (type == PropType.Spike)
            {
                length = 2.7f;
                high = 2.7f;
            }
            else
            {
                length = trans.renderer.bounds.size.z;
                high = trans.renderer.bounds.size.y;
            }
        }
    }
}
