// Stand-in for NGUI's UIPanel: keeps the alpha that NGUI would apply to all widgets below it.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    [SerializeField]
    private float panelAlpha = 1f;

    public float alpha
    {
        get { return panelAlpha; }
        set { panelAlpha = Mathf.Clamp01(value); }
    }
}
