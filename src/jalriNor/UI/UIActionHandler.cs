/*
 * Passes each UI action to every subscriber of onHandleAction and reports whether any of them
 * handled it.
 */
using UnityEngine;
using jalriNor.Unity;

namespace jalriNor.UI
{
    /// <summary>
    /// 界面动作分发，按钮点击交给订阅者处理
    /// </summary>
    public class UIActionHandler : SingletonScript<UIActionHandler>
    {
        public delegate bool OnHandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent);

        public event OnHandleAction onHandleAction;

        /// <summary>
        /// 分发动作，有订阅者处理了就返回真
        /// </summary>
        public bool HandleAction(UIAction uiAction, string actionValue, UIEvent uiEvent)
        {
            if (onHandleAction == null)
            {
                return false;
            }
            bool isHandled = false;
            // Each handler is called on its own so that all of them run. Invoking the event
            // directly would return only the last handler's result. For example, results false,
            // true, false give true.
            foreach (OnHandleAction handler in onHandleAction.GetInvocationList())
            {
                if (handler(uiAction, actionValue, uiEvent))
                {
                    isHandled = true;
                }
            }
            return isHandled;
        }
    }
}
