using UnityEngine;

/// <summary>
/// 用与框架　初始化静态事件
/// </summary>
public class FastReset : MonoBehaviour 
{
	public delegate void gameStateHander();
	
	/// <summary>
	/// 游戏重置事件
	/// </summary>
	public static event gameStateHander on_reset;
	
	/// <summary>
	/// 重置
	/// </summary>
	public static void reset()
	{
		// Raising an event with no subscribers would throw.
		if(on_reset != null)
		{
			on_reset();
		}
	}
	
	/// <summary>
	/// 初始化
	/// </summary>
	public static void init()
	{
		if(on_reset != null)
		{
			// Drop handlers registered in the previous scene.
			on_reset = null;
		}
	}
}
