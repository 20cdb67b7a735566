using UnityEngine;

/// <summary>
/// Game object pool register.
/// 游戏对象管理
/// </summary>
public class GameObjectPoolRegister : MonoBehaviour
{
    public bool isRegistered = false;

    /// <summary>
    /// Only adds to the pool; isRegistered is never set here, so it must be set elsewhere to skip
    /// this.
    /// </summary>
    void Awake()
    {
        //如果没有被注册
        if (!isRegistered)
        {
            //注册到索引
            GameObjectPool.Instance.Add(this.gameObject);
        }
    }
}
