/*
 * Pools health-bar UI objects. On first use it takes the scene's HP bar as the first pooled entry
 * and builds a hidden clone of it as a template. getUITransform hands out pooled entries, or new
 * copies of the template when the pool is empty, and recycleUI takes them back. init is guarded,
 * so whichever of Start or the first getUITransform call runs first does the setup.
 */
using UnityEngine;
using System.Collections.Generic;

public class HPManager : SingletonObject<HPManager>
{

    Transform UI_clone;

    List<Transform> UIS;

    public float baseDistance;

    bool inited = false;
    public HPManager()
    {
        IsDestroy = true;
    }

    // Use this for initialization
    void Start()
    {

        init();

    }
    void init()
    {
        if (inited) return;
        inited = true;
        UIS = new List<Transform>();
        baseDistance = Vector3.Distance(Camera.main.transform.position, Controller.instance.transform.position);

        Transform UI = GameObject.Find("UI Root/Camera/Anchor/HpBar/HP").transform;
        UIS.Add(UI);

        initClone(UI);

    }
    void initClone(Transform UI)
    {
        UI_clone = Instantiate(UI) as Transform;
        UI_clone.parent = UI.parent;
        UI_clone.position = UI.position;
        UI_clone.localScale = UI.localScale;

        // Both children are switched off on the template, so every copy made from it by
        // getUITransform starts with its hp and bg parts inactive.
        Transform hp = UI_clone.FindChild("hp");
        Transform bg = UI_clone.FindChild("bg");
        hp.gameObject.SetActiveRecursively(false);
        bg.gameObject.SetActiveRecursively(false);

    }
    public Transform getUITransform()
    {
        init();
        if (UIS.Count == 0)
        {
            Transform tmp = Instantiate(UI_clone) as Transform;
            tmp.parent = UI_clone.parent;
            tmp.position = UI_clone.position;
            tmp.localScale = UI_clone.localScale;
            return tmp;
        }
        else
        {
            Transform tmp = UIS[0];
            UIS.RemoveAt(0);
            return tmp;
        }
    }
    public void recycleUI(Transform ui)
    {
        if (ui != null)
        {
            // The pool holds at most three entries; any further returned object is destroyed, and
            // a null argument is ignored.
            if (UIS.Count >= 3)
            {
                Destroy(ui.gameObject);
            }
            else
            {
                UIS.Add(ui);
            }
        }
    }


}
