using UnityEngine;

/// <summary>
/// Each frame, logs whether an unbounded upward ray from this object hits something not tagged
/// qiang, or hits nothing.
/// </summary>
public class Hit : MonoBehaviour
{
    // Start is called before the first frame update
    //创建射线的结构体
    Ray2D ray;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //创建射线,射线起点为当前坐标,方向为当前坐标向上
        ray = new Ray2D(this.transform.position, Vector2.up);
        //射线碰撞出现的对象
        RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
        //绘制射线,方便在编辑器看到结果
        Debug.DrawRay(ray.origin, ray.direction, Color.red);
        //如果出现的对象不为空
        if (hit.collider != null)
        {
            //如果相撞对象不是背景,则设置为其他物体
            if (!hit.transform.gameObject.CompareTag("qiang"))
            {
                Debug.Log("检测到其他对象");
            }
        }
        else
        {
            Debug.Log("没有碰撞任何对象");
        }
    }
}
