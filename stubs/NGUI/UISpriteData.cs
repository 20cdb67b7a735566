// Stand-in for NGUI's UISpriteData: one sprite of an atlas, known here by its name.
public class UISpriteData
{
    public string name;
}
