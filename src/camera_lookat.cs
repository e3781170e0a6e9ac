/*
 * Aims the camera at target every frame, and within 100 units narrows the field of view from 55 to
 * 5 as distance grows.
 */
using UnityEngine;

public class camera_lookat : MonoBehaviour
{
    public Transform target;


    // Update is called once per frame
    void  Update (){
		transform.LookAt(target);
		float dist;
		dist = Vector3.Distance(transform.position, target.transform.position);

		if (dist<=100){
			GetComponent<Camera>().fieldOfView=55-dist/2;
		}

    }
}
