/*
 * Builds an endless runway along z. Start derives the player's jump height and length from
 * Controller, builds the asset pools and lays the start segment. Update then drops the oldest
 * segments once their far end is more than backLength behind the player, and appends random
 * segments until end, the next start point, is forwardLength ahead. Each segment container comes
 * from a GameObjectRecycle, and alls and allItems are parallel lists, oldest first.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 跑酷 在主角前方一段段铺设平台、道具和金币，主角身后的放回缓存
/// </summary>
public class PlatformCreator : MonoBehaviour
{
    public static PlatformCreator creator;

    //场景中设置的预设
    public GameObject[] platforms;
    public GameObject[] props;
    public GameObject[] golds;
    public GameObject[] platformPrefabs;
    public GameObject[] trimmings;

    //主角前方铺设的距离，身后保留的距离
    public float forwardLength = 100;
    public float backLength = 20;

    [HideInInspector]
    public Platforms platformSet;
    [HideInInspector]
    public Props propSet;
    [HideInInspector]
    public Golds goldSet;
    private PlatformPrefabs platformPrefabSet;

    //主角一次跳跃的距离和高度
    [HideInInspector]
    public float jumpLength;
    [HideInInspector]
    public float jumpHigh;

    private GameObjectRecycle recycle = new GameObjectRecycle();
    private List<PlatformAll> alls = new List<PlatformAll>();
    private List<GameObjectRecycle.GoRecycleItem> allItems = new List<GameObjectRecycle.GoRecycleItem>();
    private PlatformAll last;
    //下一段的起点
    private float end;

    void Awake()
    {
        creator = this;
    }

    void Start()
    {
        Controller player = Controller.instance;
        // Height is v²/(2·upGravity) and length is speed·(rise time + fall time); jumpValue 10,
        // upGravity 20, downGravity 20 and speed 8 give height 2.5 and length 8·(0.5+0.5) = 8.
        jumpHigh = player.jumpValue * player.jumpValue / (2 * player.upGravity);
        jumpLength = player.MaxSpeedMove * (player.jumpValue / player.upGravity + Mathf.Sqrt(2 * jumpHigh / player.downGravity));
        platformSet = new Platforms(platforms);
        propSet = new Props(props);
        goldSet = new Golds(golds);
        platformPrefabSet = new PlatformPrefabs(platformPrefabs);
        end = transform.position.z;
        addPlatformAll(PlatformAll.TYPE.platformStart);
    }

    void Update()
    {
        float z = Controller.instance.transform.position.z;
        while (alls.Count > 0 && alls[0].all.transform.position.z + alls[0].length / 2 < z - backLength)
        {
            removePlatformAll();
        }
        while (end < z + forwardLength)
        {
            // Random.Range on ints excludes the upper bound, so each choice is an even split
            // between a plain platform and a prefab.
            addPlatformAll(Random.Range(0, 2) == 0 ? PlatformAll.TYPE.platform : PlatformAll.TYPE.platformPrefab);
        }
    }

    private void addPlatformAll(PlatformAll.TYPE type)
    {
        GameObjectRecycle.GoRecycleItem item = recycle.Get();
        GameObject recycled = null;
        // A recycled container is moved to the origin and reactivated; when none is free, the
        // container PlatformAll builds is registered for reuse.
        if (item != null)
        {
            recycled = item.go;
            recycled.transform.position = Vector3.zero;
            recycled.active = true;
        }
        Atoms set = type == PlatformAll.TYPE.platformPrefab ? (Atoms)platformPrefabSet : platformSet;
        GameObject platform = set.getRandomObj();
        PlatformAll all = new PlatformAll(recycled, platform, last, set.getLengthByFullName(platform.name));
        all.type = type;
        if (item == null)
        {
            item = recycle.Add(all.all);
        }
        float dL = jumpLength / 2;
        if (type == PlatformAll.TYPE.platform)
        {
            addProps(all);
        }
        // Plain and start segments each get one random trimming at a random z within the segment
        // length.
        if (type != PlatformAll.TYPE.platformPrefab)
        {
            GameObject trimming = Instantiate(trimmings[Random.Range(0, trimmings.Length)]) as GameObject;
            Vector3 position = trimming.transform.position;
            position.z = Random.Range(-all.length / 2, all.length / 2);
            trimming.transform.position = position;
            all.addTrimming(trimming);
        }
        if (all.isHasInterval)
        {
            //空隙上方的金币
            Gold gold = goldSet.getMiddleGoldGroup();
            if (gold != null)
            {
                GameObject reserveG = gold.getReserves();
                // With length 30 and jumpLength 8, the coins sit at z = -15 - 2 = -17, relative to
                // the segment center.
                reserveG.transform.position = new Vector3(0, 0, -all.length / 2 - dL / 2);
                all.addProp(reserveG);
            }
        }
        if (type == PlatformAll.TYPE.platformStart)
        {
            //第一段的中间在起点
            end -= all.length / 2;
        }
        // The segment is centered at end + length/2, so it begins at end; for the start segment
        // with the creator at z 0 and length 40, end becomes -20 and the center lands at 0. end
        // then advances by allLength.
        all.setPosition(new Vector3(transform.position.x, transform.position.y, end + all.length / 2), jumpHigh / 2, dL);
        end += all.allLength;
        alls.Add(all);
        allItems.Add(item);
        last = all;
    }

    //平台上起落各留半个跳跃距离，中间放道具组
    private void addProps(PlatformAll all)
    {
        // Half a jump is left clear at each end; with length 40 and jumpLength 8, placement starts
        // at -16 with 32 to fill, and groups are added while more than one jump length remains.
        float startPoint = -all.length / 2 + jumpLength / 2;
        float leftLength = all.length - jumpLength;
        while (leftLength > jumpLength)
        {
            PropGroup propGroup = propSet.getRandPropGroup(startPoint, leftLength);
            propGroup.addToPlatform(all);
            // A group that reports no length still consumes one jump length, so the loop always
            // advances.
            float used = propGroup.allLength > 0 ? propGroup.allLength : jumpLength;
            startPoint += used;
            leftLength -= used;
        }
    }

    private void removePlatformAll()
    {
        PlatformAll all = alls[0];
        Transform parent = all.all.transform;
        List<GameObject> childs = new List<GameObject>();
        for (int i = 0; i < parent.childCount; i++)
        {
            childs.Add(parent.GetChild(i).gameObject);
        }
        // Children are snapshotted and detached before sorting, so each goes back to its own pool;
        // children with none of the tags are destroyed.
        parent.DetachChildren();
        for (int i = 0; i < childs.Count; i++)
        {
            GameObject child = childs[i];
            //平台最先放入
            if (i == 0 && all.type == PlatformAll.TYPE.platformPrefab)
            {
                platformPrefabSet.delete(child);
            }
            else if (child.CompareTag("floor"))
            {
                platformSet.delete(child);
            }
            else if (child.CompareTag("prop"))
            {
                propSet.delete(child);
            }
            else if (child.CompareTag("gold"))
            {
                goldSet.delete(child);
            }
            else
            {
                Destroy(child);
            }
        }
        // Both lists drop index 0 together so they stay aligned.
        allItems[0].Release();
        alls.RemoveAt(0);
        allItems.RemoveAt(0);
    }
}
