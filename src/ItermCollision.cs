using UnityEngine;
/// <summary>
/// 作为剩余物品的物理组件控制器，当它碰撞时会尽量减小滑动距离
/// </summary>
public class ItermCollision : MonoBehaviour
{
    public float targetDrag = 20;
    public float targetangularDrag = 0.5f;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision collision)
    {
        GetComponent<Rigidbody>().drag = targetDrag;
        GetComponent<Rigidbody>().angularDrag = targetangularDrag;
    }


}
