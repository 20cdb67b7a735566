/*
 * Tracks a monster's hit points and keeps a pooled health bar from HPManager above it on screen.
 * reset loads the maximum once, borrows a bar if none is held, and refills it. subtractHp shrinks
 * the bar with a tween and returns it to the pool at zero. LateUpdate repositions and scales the
 * bar each frame.
 */
using UnityEngine;
using jalriNor.Unity;

/// <summary>
/// 怪物血量 血条从HPManager取得，跟随怪物，死亡时还给HPManager
/// </summary>
public class HpScript : MonoBehaviour
{
    //怪物数值表的id，Boss关卡用本关Boss的数值
    public int id;
    public int currentHp;
    //血条在怪物头上的高度
    public float height = 2f;

    private int maxHp;
    private Transform ui;
    private Transform hp;
    private Vector3 hpScale;
    private Vector3 uiScale;
    private Camera uiCamera;

    void Start()
    {
        reset();
    }

    public void reset()
    {
        if (maxHp == 0)
        {
            LevelTag tag = SingletonObject<LevelTag>.instance;
            // In a boss level, the row is 10000 plus the remapped page, so levelId 2 reads row
            // 10003; a maxHp of 0 means it has not been loaded yet.
            int monsterId = tag.isBoss ? 10000 + LevelIDTool.getRealPageCount(tag.levelId) : id;
            maxHp = SingletonScript<Model>.Instance.getMonsterById(monsterId).mon_hp;
        }
        currentHp = maxHp;
        if (ui == null)
        {
            ui = SingletonObject<HPManager>.instance.getUITransform();
            uiScale = ui.localScale;
            hp = ui.FindChild("hp");
            hpScale = hp.localScale;
            uiCamera = GameObject.Find("UI Root/Camera").GetComponent<Camera>();
        }
        iTween.Stop(hp.gameObject);
        hp.localScale = hpScale;
        showUI(true);
    }

    public void subtractHp(int value)
    {
        //同一帧里多颗子弹打中已死的怪物
        if (currentHp <= 0) return;
        currentHp -= value;
        if (currentHp <= 0)
        {
            currentHp = 0;
            recycleUI();
            return;
        }
        Vector3 scale = hpScale;
        // The bar's width is proportional to the remaining share, so 40 of 100 gives 0.4 of the
        // original x scale, tweened over 0.2 seconds.
        scale.x *= (float)currentHp / maxHp;
        ActionTools.HPScaleAction(hp.gameObject, 0.2f, scale, gameObject, null);
    }

    //血条还给HPManager
    private void recycleUI()
    {
        iTween.Stop(hp.gameObject);
        hp.localScale = hpScale;
        ui.localScale = uiScale;
        showUI(false);
        SingletonObject<HPManager>.instance.recycleUI(ui);
        // Clearing ui stops LateUpdate and OnEnable from touching a bar now held by HPManager; the
        // next reset borrows another.
        ui = null;
    }

    private void showUI(bool show)
    {
        ui.FindChild("hp").gameObject.SetActiveRecursively(show);
        ui.FindChild("bg").gameObject.SetActiveRecursively(show);
    }

    //怪物被隐藏时血条也隐藏
    void OnEnable()
    {
        if (ui != null)
        {
            showUI(true);
        }
    }

    void OnDisable()
    {
        if (ui != null)
        {
            showUI(false);
        }
    }

    void LateUpdate()
    {
        if (ui == null) return;
        Vector3 point = Camera.main.WorldToScreenPoint(transform.position + Vector3.up * height);
        point.z = 0;
        ui.position = uiCamera.ScreenToWorldPoint(point);
        // The bar shrinks with camera distance: at baseDistance it keeps its original scale, and
        // at twice that distance it is half as large.
        ui.localScale = uiScale * SingletonObject<HPManager>.instance.baseDistance / Vector3.Distance(Camera.main.transform.position, transform.position);
    }
}
