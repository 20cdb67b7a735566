/*
 * Shows one tutorial step panel at a time, and while it is up pauses the level and hides the game
 * buttons; currentStep is -1 when none is shown. Start waits out loading, then shows step 0. Each
 * public handler checks currentStep first, so a call for a step that is not showing does nothing.
 */
using UnityEngine;
using System.Collections;
using jalriNor.Unity;

/// <summary>
/// 教程关卡的提示步骤
/// 0：开始的提示；1-3：点击灰色背景翻页；二段跳后显示4：药水；用药水后显示5：攻击
/// 显示步骤时游戏暂停
/// </summary>
public class TutorialManger : MonoBehaviour
{
    public static TutorialManger instance;

    /// <summary>
    /// Must equal the number of tutorial_step objects under tutorialpanel, numbered from 0, because
    /// Awake uses each one it finds.
    /// </summary>
    private static int STEP_COUNT = 6;

    private GameObject[] steps;
    private GameObject bg_gray;
    private int currentStep = -1;
    /// <summary>
    /// Keeps step 4 to a single appearance, however many second jumps follow.
    /// </summary>
    private bool isPotionStepShowed = false;

    public void Awake()
    {
        instance = this;
        steps = new GameObject[STEP_COUNT];
        for (int i = 0; i < STEP_COUNT; i++)
        {
            steps[i] = GameObject.Find("UI Root/Camera/Anchor/tutorialpanel/tutorial_step" + i);
            steps[i].SetActiveRecursively(false);
        }
        bg_gray = GameObject.Find("UI Root/Camera/Anchor/tutorialpanel/tutorial_bg_gray");
        bg_gray.SetActiveRecursively(false);
    }

    IEnumerator Start()
    {
        //等待loading结束
        while (SingletonObject<UIManager>.instance.isInLoading)
        {
            yield return null;
        }
        showStep(0);
    }

    private void showStep(int step)
    {
        currentStep = step;
        steps[step].SetActiveRecursively(true);
        // Step 0 shows without the gray backdrop; steps 1 and up show it.
        bg_gray.SetActiveRecursively(step != 0);
        SingletonScript<LevelAttribute>.Instance.isPaused = true;
        SingletonObject<UIManager>.instance.hideOrShowButton(false);
    }

    private void hideStep(int step)
    {
        steps[step].SetActiveRecursively(false);
        bg_gray.SetActiveRecursively(false);
        currentStep = -1;
        SingletonScript<LevelAttribute>.Instance.isPaused = false;
        SingletonObject<UIManager>.instance.hideOrShowButton(true);
    }

    public void hideStep0()
    {
        if (currentStep != 0) return;
        hideStep(0);
        showStep(1);
    }

    public void hitBg()
    {
        // Only steps 1 to 3 advance on a backdrop tap. Step 2 moves to 3, and step 3 simply
        // closes, so play resumes.
        if (currentStep < 1 || currentStep > 3) return;
        int step = currentStep;
        hideStep(step);
        if (step < 3)
        {
            showStep(step + 1);
        }
    }

    public void secondJumpAction()
    {
        // A second jump made while another step is up is ignored here; step 4 appears on a later
        // second jump instead.
        if (isPotionStepShowed || currentStep != -1) return;
        isPotionStepShowed = true;
        showStep(4);
    }

    /// <summary>
    /// 教程中药水免费
    /// </summary>
    public void pressPotionButton()
    {
        // The attack effect runs on every press; only when step 4 is showing does the press also
        // advance to step 5.
        Vector3 position = SingletonObject<UIManager>.instance.getAttackPotionPosition();
        Vector3 target = SingletonObject<UIManager>.instance.getAttackPosition();
        SingletonObject<UIActionManger>.instance.StartAttackAction(position, target);
        if (currentStep == 4)
        {
            hideStep(4);
            showStep(5);
        }
    }

    public void hideStep5()
    {
        if (currentStep != 5) return;
        hideStep(5);
    }
}
