/*
 * Every frame, puts the camera at target's x and y with z fixed at -10.
 */
using UnityEngine;   

public class CameraController : MonoBehaviour {
    
   public Transform target;

	void Awake () {

	}
	
	void Update () {
        transform.position = new Vector3(target.position.x, target.position.y, -10);
    }
}
