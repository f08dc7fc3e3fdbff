/*
 * Destroys a GameObject after a delay by adding this component, or reusing one already there, and
 * scheduling its own destruction with Invoke.
 */
using UnityEngine;

/// <summary>
/// 延迟销毁工具
/// </summary>
public class ToolDelayDestory : MonoBehaviour
{

    public static void Get(GameObject obj, float delayTime)
    {
        ToolDelayDestory _tdd = obj.GetComponent<ToolDelayDestory>();
        if (_tdd == null)
        {
            _tdd = obj.AddComponent<ToolDelayDestory>();
        }
        // A second call adds another Invoke without cancelling the first, so the earlier timer
        // destroys the object.
        _tdd.Begin(delayTime);
    }

    void Begin(float delayTime)
    {
        Invoke("DestorySelf", delayTime);
    }

    void DestorySelf()
    {
        Destroy(gameObject);
    }
}
