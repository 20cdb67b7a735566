using System;
using UnityEngine;



namespace jalriNor.UI
{
    /// <summary>
    /// Pages are addressed either by string key or by IUIState. GetState maps a key to its state.
    /// </summary>
    public interface IUIManager
    {

        /// <summary>
        /// Settable from outside, so callers may hold the manager locked across transitions.
        /// </summary>
        bool IsLocked { get; set; }

        IUIState CurrentState { get; set; }

        string CurrentStateKey { get; }

        IUIState GetState(string key);


        /// <summary>
        /// 转到下个页面
        /// </summary>
        /// <param name="key">Key.</param>
        void Next(string key, params object[] messages);

        /// <summary>
        /// 转到下个页面
        /// </summary>
        /// <param name="key">Key.</param>
        void Next(string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages);


        /// <summary>
        /// 转到下个页面
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="onStart"></param>
        /// <param name="onFinish"></param>
        /// <param name="isParallel">真的话，旧的页面与新页面同时开始和结束切换过度动画。假设新页面进来，旧的页面退出他们
        /// 一起播放动画。 假的话，新的页面进入，执行完PopIn()全部动画，然后旧的页面退出播放PopOut()动画。</param>
        /// <param name="messages"></param>
        void Next(IUIState uiState, Action onLastStart = null, Action onLastFinish = null, Action onStart = null, Action onFinish = null, bool isParallel = true, params object[] messages);

        /// <summary>
        /// 转到上个页面
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="messages">Messages.</param>
        void Last(string key = null, params object[] messages);

        /// <summary>
        /// 转到上个页面
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="messages">Messages.</param>
        void Last(string key, Action onLastStart, Action onLastFinish, Action onStart, Action onFinish, bool isParallel, params object[] messages);


        /// <summary>
        /// 转到上一个页面
        /// </summary>
        /// <param name="uiState"></param>
        /// <param name="onStart"></param>
        /// <param name="onFinish"></param>
        /// <param name="isParallel">真的话，旧的页面与新页面同时开始和结束切换过度动画。假设新页面进来，旧的页面退出他们
        /// 一起播放动画。 假的话，新的页面进入，执行完PopIn()全部动画，然后旧的页面退出播放PopOut()动画。</param>
        /// <param name="messages"></param>
        void Last(IUIState uiState, Action onLastStart = null, Action onLastFinish = null,Action onStart = null, Action onFinish = null, bool isParallel = true,  params object[] messages);

     
    }
}
