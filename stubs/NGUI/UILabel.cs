// Stand-in for NGUI's UILabel: keeps its text and the colour of its outline or shadow.
using UnityEngine;

public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor = Color.black;
}
