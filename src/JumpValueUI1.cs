/*
 * Static handlers for a tuning panel under the pause panel that edit the jump settings held on
 * Controller.instance. The add and minus handlers step upGravity, downGravity or jumpValue, and
 * defaultValue loads one of five presets. Every handler ends with refreshUI so the three labels
 * match the new values. show and close find the panel on first use and cache it in a shared static
 * field.
 */
using UnityEngine;

public class JumpValueUI1
{
    private static GameObject panel;

    /// <summary>
    /// Each preset holds, in order, upGravity, downGravity and jumpValue; defaultValue copies
    /// indexes 0, 1 and 2 into those fields.
    /// </summary>
    public static float[] default1 = { 135, 90, 44 };
    public static float[] default2 = { 108, 68, 37 };
    public static float[] default3 = { 108, 68, 37 };
    public static float[] default4 = { 155, 100, 50 };
    public static float[] default5 = { 140, 70, 50 };


    public static void upGravityAdd(string buttonName)
    {
        // The test is a substring match, so "10" anywhere in the button name selects the step of
        // 10; any other name steps by 1.
        if (buttonName.Contains("10"))
        {
            Controller.instance.upGravity += 10;
        }
        else
        {
            Controller.instance.upGravity += 1;
        }
        refreshUI();
    }

    public static void upGravityMinus(string buttonName)
    {

        if (buttonName.Contains("10"))
        {
            Controller.instance.upGravity -= 10;
        }
        else
        {
            Controller.instance.upGravity -= 1;
        }

        // The clamp runs after subtracting: at 4, a step of 10 gives -6, which is reset to 0, so
        // the minus handlers keep the value at 0 or above. The add handlers have no upper limit.
        if (Controller.instance.upGravity <= 0)
        {
            Controller.instance.upGravity = 0;
        }
        refreshUI();
    }

    public static void downGravityAdd(string buttonName)
    {
        if (buttonName.Contains("10"))
        {
            Controller.instance.downGravity += 10;
        }
        else
        {
            Controller.instance.downGravity += 1;
        }
        refreshUI();
    }
    public static void downGravityMinus(string buttonName)
    {

        if (buttonName.Contains("10"))
        {
            Controller.instance.downGravity -= 10;
        }
        else
        {
            Controller.instance.downGravity -= 1;
        }
        if (Controller.instance.downGravity <= 0)
        {
            Controller.instance.downGravity = 0;
        }
        refreshUI();
    }

    public static void jumpAdd(string buttonName)
    {
        if (buttonName.Contains("10"))
        {
            Controller.instance.jumpValue += 10;
        }
        else
        {
            Controller.instance.jumpValue += 1;
        }
        refreshUI();
    }

    public static void jumpMinus(string buttonName)
    {
        if (buttonName.Contains("10"))
        {
            Controller.instance.jumpValue -= 10;

        }
        else
        {
            Controller.instance.jumpValue -= 1;
        }
        if (Controller.instance.jumpValue <= 0)
        {
            Controller.instance.jumpValue = 0;
        }
        refreshUI();
    }

    public static void defaultValue(string buttonName)
    {
        // The five checks are separate ifs, not else-if, so every digit present in the name
        // applies its preset in turn and the last one wins; a name containing both "1" and "5"
        // ends with default5, 140/70/50.
        if (buttonName.Contains("1") && default1 != null)
        {
            Controller.instance.upGravity = default1[0];
            Controller.instance.downGravity = default1[1];
            Controller.instance.jumpValue = default1[2];
        }
        if (buttonName.Contains("2") && default2 != null)
        {
            Controller.instance.upGravity = default2[0];
            Controller.instance.downGravity = default2[1];
            Controller.instance.jumpValue = default2[2];
        }
        if (buttonName.Contains("3") && default3 != null)
        {
            Controller.instance.upGravity = default3[0];
            Controller.instance.downGravity = default3[1];
            Controller.instance.jumpValue = default3[2];
        }
        if (buttonName.Contains("4") && default4 != null)
        {
            Controller.instance.upGravity = default4[0];
            Controller.instance.downGravity = default4[1];
            Controller.instance.jumpValue = default4[2];
        }
        if (buttonName.Contains("5") && default5 != null)
        {
            Controller.instance.upGravity = default5[0];
            Controller.instance.downGravity = default5[1];
            Controller.instance.jumpValue = default5[2];
        }
        refreshUI();
    }

    public static void show()
    {
        // panel is looked up only while it is null, so whichever of show or close runs first
        // performs the search and later calls reuse the cached object.
        if (panel == null)
        {
            panel = GameObject.Find("UI Root/Camera/Anchor/pausepanel/jumpValuepanel");
        }
        panel.SetActiveRecursively(true);
        refreshUI();
    }
    public static void close()
    {
        if (panel == null)
        {
            panel = GameObject.Find("UI Root/Camera/Anchor/pausepanel/jumpValuepanel");
        }
        panel.SetActiveRecursively(false);
    }
    private static void refreshUI()
    {
        // The labels are searched by full path on every call rather than cached, and
        // GameObject.Find returns only active objects, so the panel has to be active when a
        // handler runs.
        GameObject.Find("UI Root/Camera/Anchor/pausepanel/jumpValuepanel/up_gravity/up_gravity_value").GetComponent<UILabel>().text = "" + Controller.instance.upGravity;
        GameObject.Find("UI Root/Camera/Anchor/pausepanel/jumpValuepanel/down_gravity/down_gravity_value").GetComponent<UILabel>().text = "" + Controller.instance.downGravity;
        GameObject.Find("UI Root/Camera/Anchor/pausepanel/jumpValuepanel/jump/jump_value").GetComponent<UILabel>().text = "" + Controller.instance.jumpValue;
    }
}
