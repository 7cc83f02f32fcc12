/*
 * Eases the camera toward the player-tagged object plus the offset taken in Start, then clamps x
 * and y to fixed bounds and keeps z at -10.
 */
using UnityEngine;

public class CameraMovement : MonoBehaviour
{
    public float smoothing = 5f;
    public float MaxX;
    public float MinX;
    public float MaxY;
    public float MinY;
    public Transform playerTransform;

    Vector3 offset;

    public static CameraMovement ins;
    void Awake()
    {
        ins = this;
    }


    void Start()
    {
        playerTransform= GameObject.FindGameObjectWithTag("player").transform;
        offset = transform.position - playerTransform.position;
      

        // These bounds overwrite any values set in the inspector.
        MaxX = 7.7f;
        MinX = -4.3f;
        MaxY = 8f;
        MinY = -28.4f;
    }

    void FixedUpdate()
    {
        // The player is looked up again each physics step; with no player, Set returns early and
        // the camera is only clamped.
        playerTransform = GameObject.FindGameObjectWithTag("player")?.transform;
        Set();

        transform.position = new Vector3(Mathf.Clamp(transform.position.x, MinX, MaxX), Mathf.Clamp(transform.position.y, MinY, MaxY), -10);
    }
    void Update()
    {

    }
    void Set()
    {
        if (playerTransform == null)
        {
            return;
        }

        Vector3 targetCamPos = playerTransform.position + offset;


        // Moves smoothing * deltaTime of the remaining gap each step; for example 5 * 0.02 = 0.1,
        // a tenth of the way.
        transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);     


    }

}
