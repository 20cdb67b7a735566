/*
 * On a click, sends a Custom action named after its GameObject through UIActionHandler, with
 * itself as the event; the returned result is not used.
 */
using UnityEngine;
using jalriNor.Unity;

namespace jalriNor.UI
{
    /// <summary>
    /// 按钮事件，点击时把按钮名交给UIActionHandler
    /// </summary>
    public class UIEvent : MonoBehaviour
    {
        public void OnClick()
        {
            SingletonScript<UIActionHandler>.Instance.HandleAction(UIAction.Custom, name, this);
        }
    }
}
