/*
 * Base UI page bound to a panel looked up by name under "UI Root/Camera/Anchor/". Prepare must run
 * before any transition, because the Push and Pop methods use panel directly. Entering shows the
 * panel and calls enter. Leaving calls leave and hides the panel, except when the page pushed on
 * top is a popup, so the page under a popup stays visible. Every transition calls onStart before
 * its work and onFinish after it, synchronously.
 */
using System;
using UnityEngine;
using jalriNor.UI;

//页面状态：进入时显示自己的面板，离开时隐藏
public abstract class BaseState : IUIState
{
    private string key;
    private string panelName;
    protected GameObject panel;

    public IUIState LastState { get; set; }

    public bool IsAvailable { get; set; }

    protected BaseState(string key, string panelName)
    {
        this.key = key;
        this.panelName = panelName;
    }

    //弹出框不遮住下面的页面
    protected virtual bool isPopup
    {
        get { return false; }
    }

    public string Key()
    {
        return key;
    }

    //场景里没有这个面板时状态不可用
    public void Prepare()
    {
        panel = GameObject.Find("UI Root/Camera/Anchor/" + panelName);
        // The UI manager refuses to navigate to unavailable states, so a missing panel is never
        // shown through it.
        IsAvailable = panel != null;
        if (IsAvailable)
        {
            panel.SetActiveRecursively(false);
        }
    }

    public void PushIn(IUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        if (onStart != null) onStart();
        panel.SetActiveRecursively(true);
        enter();
        if (onFinish != null) onFinish();
    }

    public void PushOut(IUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        if (onStart != null) onStart();
        BaseState next = state as BaseState;
        if (next == null || !next.isPopup)
        {
            hide();
        }
        if (onFinish != null) onFinish();
    }

    public void PopIn(IUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        if (onStart != null) onStart();
        // A popup pushed on top left this panel active, so it is re-shown only when needed. enter
        // runs either way so the content is refreshed.
        if (!panel.active)
        {
            panel.SetActiveRecursively(true);
        }
        enter();
        if (onFinish != null) onFinish();
    }

    public void PopOut(IUIState state, Action onStart, Action onFinish, params object[] messages)
    {
        if (onStart != null) onStart();
        // A page hidden earlier by a non-popup push is already inactive, so hide, and with it
        // leave, does not run a second time.
        if (panel.active)
        {
            hide();
        }
        if (onFinish != null) onFinish();
    }

    private void hide()
    {
        leave();
        panel.SetActiveRecursively(false);
    }

    //页面显示后刷新内容
    protected virtual void enter()
    {
    }

    //页面隐藏前
    protected virtual void leave()
    {
    }
}
