// Stand-in for NGUI's UIStretch: sizes its widget (or, without one, its transform's scale) to
// relativeSize of the screen along its style's axes; with runOnlyOnce it does so once and then
// disables itself, as NGUI does.
using UnityEngine;

public class UIStretch : MonoBehaviour
{
    public enum Style
    {
        None,
        Horizontal,
        Vertical,
        Both
    }

    public Style style = Style.None;
    public Vector2 relativeSize = Vector2.one;
    public bool runOnlyOnce = true;

    void Update()
    {
        if (style != Style.None)
        {
            bool horizontal = style != Style.Vertical, vertical = style != Style.Horizontal;
            float w = Screen.width * relativeSize.x, h = Screen.height * relativeSize.y;
            UIWidget widget = GetComponent<UIWidget>();
            if (widget != null)
            {
                if (horizontal)
                    widget.width = Mathf.RoundToInt(w);
                if (vertical)
                    widget.height = Mathf.RoundToInt(h);
            }
            else
            {
                Vector3 scale = transform.localScale;
                if (horizontal)
                    scale.x = w;
                if (vertical)
                    scale.y = h;
                transform.localScale = scale;
            }
        }
        if (runOnlyOnce)
            enabled = false;
    }
}
