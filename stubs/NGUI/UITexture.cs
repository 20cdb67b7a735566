// Stand-in for NGUI's UITexture: keeps the part of its texture (uvRect) that it shows.
using UnityEngine;

public class UITexture : UIWidget
{
    public Rect uvRect = new Rect(0, 0, 1, 1);
}
