/*
 * Sets the camera's field of view in proportion to this object's height, scaled so the starting
 * height gives 60; a start height of 2 makes height 3 give 90.
 */
using UnityEngine;

public class CameraFOV : MonoBehaviour {
    public Camera cam;
    private Transform fovBone;
    private float fov;
    private float multiplier;

	// Use this for initialization
	void Start () {
        fovBone=transform;
        fov = fovBone.position.y;
        Debug.Log("FOV: " + fov);
        multiplier = 60 / fov;
	}
	
	// Update is called once per frame
	void Update () {
        if (fov != fovBone.position.y) 
        {
            fov = fovBone.position.y;
            cam.fieldOfView = fov*multiplier;
        }

    }
}
