// Stand-in for NGUI's UIButtonScale: while enabled, a press scales the button by `pressed` and
// the release gives it its scale back.
using UnityEngine;

public class UIButtonScale : MonoBehaviour
{
    public Vector3 pressed = new Vector3(1.05f, 1.05f, 1.05f);

    private Vector3 scale;
    private bool isPressed;

    void OnPress(bool isDown)
    {
        if (isDown == isPressed || (isDown && !enabled))
            return;
        if (isDown)
        {
            scale = transform.localScale;
            transform.localScale = Vector3.Scale(scale, pressed);
        }
        else
            transform.localScale = scale;
        isPressed = isDown;
    }
}
