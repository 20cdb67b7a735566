namespace jalriNor.UI
{
    /// <summary>
    /// Action类
    /// </summary>
	public enum UIAction
	{
		/// <summary>
		/// Members are numbered implicitly from 0, so inserting one before another renumbers every
		/// later member.
		/// </summary>
		Custom,//自定义
		ShowPanel,//到达页面
		HidePanel,//离开页面
		ShowPopup,//显示弹出框
		HidePopup,//隐藏弹出框
		OpenScene,//打开场景
    }
}
