using UnityEngine;

/// <summary>
/// SDK回调回到主线程用的组件，SDKBinding初始化时挂到场景里；脚本里没有调用它的成员
/// </summary>
public class UFThreadLoom : MonoBehaviour
{
}
