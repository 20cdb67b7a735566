// Stand-in for NGUI's UISprite: keeps the name of the atlas sprite it shows and how much of it a
// filled sprite shows. There is no atlas here; a sprite's data is its name.
using UnityEngine;

public class UISprite : UIWidget
{
    public string spriteName;
    [SerializeField]
    private float fill = 1f;

    public float fillAmount
    {
        get { return fill; }
        set { fill = Mathf.Clamp01(value); }
    }

    public UISpriteData GetAtlasSprite()
    {
        return string.IsNullOrEmpty(spriteName) ? null : new UISpriteData { name = spriteName };
    }

    public void SetAtlasSprite(UISpriteData sp)
    {
        spriteName = sp == null ? null : sp.name;
    }
}
