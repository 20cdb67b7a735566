using System;
using UnityEngine;


namespace jalriNor.UI
{
    /// <summary>
    /// LastState links each page to the one before it. Key() is the name used for lookup by key.
    /// </summary>
    public interface IUIState
    {
        void Prepare();

        IUIState LastState { get; set; }

        bool IsAvailable { get; set; }



        string Key();

        /// <summary>
        /// 压栈，进入状态
        /// </summary>
        /// <param name="state">上个状态.</param>
        /// <param name="onStart">Completed.</param>
        /// <param name="onFinish">上个状态绚动画完成.</param>
        /// <param name="messages">Messages.</param>
        void PushIn(IUIState state, Action onStart, Action onFinish, params object[] messages);

        /// <summary>
        /// 压栈， 跳出状态
        /// </summary>
        /// <param name="state">下个状态.</param>
        /// <param name="onStart">Completed.</param>
        /// <param name="onFinish">Completed.</param>
        /// <param name="messages">Messages.</param>
        void PushOut(IUIState state, Action onStart, Action onFinish, params object[] messages);


        /// <summary>
        /// 出栈， 进入状态
        /// </summary>
        /// <param name="state">下个状态.</param>
        /// <param name="onStart">Completed.</param>
        /// <param name="onFinish">Completed.</param>
        /// <param name="messages">Messages.</param>
        void PopIn(IUIState state, Action onStart, Action onFinish, params object[] messages);


        /// <summary>
        /// 出栈， 退出状态
        /// </summary>
        /// <param name="state">下个状态.</param>
        /// <param name="onStart">Completed.</param>
        /// <param name="onFinish">Completed.</param>
        /// <param name="messages">Messages.</param>
        void PopOut(IUIState state, Action onStart, Action onFinish, params object[] messages);

    }
}
