// Stand-in for NGUI's UIWidget: the base of what NGUI draws. Nothing is drawn; it keeps the
// colour (alpha is its a) and the size in pixels that the game and the tweens set.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public Color color = Color.white;
    public int width = 100;
    public int height = 100;

    public float alpha
    {
        get { return color.a; }
        set { color.a = Mathf.Clamp01(value); }
    }

    public void SetDimensions(int w, int h)
    {
        width = w;
        height = h;
    }
}
