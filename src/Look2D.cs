/*
 * Each frame turns this object about z so its local up axis faces the object tagged "player",
 * which Start finds once.
 */
using UnityEngine;

public class Look2D : MonoBehaviour
{
    public GameObject _targetPos;
    // Use this for initialization
    void Start()
    {
        _targetPos = GameObject.FindGameObjectWithTag("player");
    }

    // Update is called once per frame
    void Update()
    {
        transform.eulerAngles = LookTargetAngle(transform, _targetPos.transform.position);
    }
    /// <summary>
    /// Returns the facing angle as Atan2 degrees minus 90, so a target straight above gives 90 - 90
    /// = 0; adding the difference back to the current z gives that angle, or the angle minus 360
    /// when wrapped.
    /// </summary>
    public Vector3 LookTargetAngle(Transform selfTrans, Vector3 targetPos)
    {
        float offsetX = targetPos.x - selfTrans.transform.position.x;
        //计算偏移角度
        float angle = Mathf.Atan2(targetPos.y - selfTrans.transform.position.y, offsetX) * 180 / Mathf.PI - 90;
        //获取当前物体的z的角度
        float zAngle = selfTrans.eulerAngles.z;
        //计算下一个角度的偏移量
        float resultAngle = angle - zAngle;
        //一圈为360度
        if (resultAngle > 180)
            resultAngle -= 360;

        return new Vector3(0, 0, selfTrans.eulerAngles.z + resultAngle);
    }
}
