/*
 * Runs the loading screen. Awake hides platform overlays, then Start picks the target scene and
 * starts a coroutine. The coroutine fills the bar to 90% over allTime seconds, then loads the
 * scene asynchronously and maps its progress onto 90–100, raising the shown percent by at most one
 * per frame.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using jalriNor;
using jalriNor.Unity;

public class LoadingManger : MonoBehaviour
{
    private float allTime = 4;

    private UIStretch loading_progress;
    private UIAnchor mushroom;
    private UILabel loading_text;

    public static string levelName = null;

    public void Awake()
    {
        DoodlePlatform.HideFeatureview();
        DoodlePlatform.HideAds();
    }
    void Start()
    {
        loading_progress = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/loading_progress").GetComponent<UIStretch>();
        mushroom = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_progress_bg/mushroom").GetComponent<UIAnchor>();
        loading_text = GameObject.Find("UI Root/Camera/Anchor/loadingpanel/loading_text").GetComponent<UILabel>();

        // When IsMe811 is set, the target is always SuperRun and levelName is ignored.
        if (SysInfoManager.IsMe811)
        {
            StartCoroutine(StartLoading("SuperRun"));
        }
        else
        {
            int tutorial = SingletonObject<GameAttribute>.instance.getInt(GameAttribute.DataType.tutorial);
            // A tutorial flag of 1 overrides any preset levelName. An explicit level shortens the
            // timed phase to one second; with no name the main menu scene loads after the full
            // four seconds.
            if (tutorial == 1)
            {
                levelName = "Tutorial1";
            }

            LoadingTextTool.refreshLoadingText();
            if (string.IsNullOrEmpty(levelName))
            {
                StartCoroutine(StartLoading("MainUI"));
            }
            else
            {
                allTime = 1f;
                StartCoroutine(StartLoading(levelName));
            }
        }

        System.GC.Collect();
    }

    IEnumerator StartLoading(string name)
    {
        int displayProgress = 0;
        int toProgress = 0;
        float time = allTime;
        while (time > 0f)
        {
            // The percent is the share of allTime used so far, scaled to 90; with allTime 4 it
            // reads 45 after two seconds.
            toProgress = (int)(((allTime - time) / allTime * 90));
            time -= Time.deltaTime;
            displayProgress = toProgress;
            SetLoadingPercentage(displayProgress);
            yield return null;
        }

        var op = Application.LoadLevelAsync(name);
        while (op.progress < 0.9f)
        {
            // Async progress runs from 0 to 0.9 here, which maps to 90–99.
            toProgress = (int)(op.progress * 10) + 90;
            if (displayProgress < toProgress)
            {
                ++displayProgress;
                SetLoadingPercentage(displayProgress);
            }
            yield return null;
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetLoadingPercentage(displayProgress);
            yield return null;
        }
    }

    private void SetLoadingPercentage(int displayProgress)
    {
        // The bar reaches a relative width of 0.465 at 100%. The marker stays at 0.08 below 8% and
        // then follows the percent, so 50 puts it at 0.485.
        loading_progress.relativeSize.x = 0.465f * (displayProgress / 100f);

        if (displayProgress < 8)
        {
            mushroom.relativeOffset.x = 0.08f;
        }
        else
        {
            mushroom.relativeOffset.x = displayProgress / 100f * 0.97f;
        }
    }

    private void Update()
    {
    }

}
