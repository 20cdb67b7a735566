/*
 * Supplies the loading screen's tip. The first refresh picks a random tip text; later refreshes
 * reuse the cached one until randomTip chooses another from the three keys.
 */
using UnityEngine;
using jalriNor.Unity;

//加载界面上的提示文字
public class LoadingTextTool
{
    private static string[] tips = { "mariText", "jokerText", "trumpText" };

    private static string tip = null;

    public static void refreshLoadingText()
    {
        if (tip == null)
        {
            randomTip();
        }
        GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_text").GetComponent<UILabel>().text = tip;
    }

    //换一条提示，下次加载时显示
    public static void randomTip()
    {
        tip = SingletonScript<Model>.Instance.getPlayerText(tips[Random.Range(0, tips.Length)]);
    }
}
