/*
 * Turns its own transform each frame by the gyroscope's rate, converted from radians per second to
 * degrees for that frame.
 */
using UnityEngine;

public class iPhoneGyroCam2 : MonoBehaviour
{
    public static iPhoneGyroCam2 Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
        transform.eulerAngles += Input.gyro.rotationRate * (Mathf.Rad2Deg * Time.deltaTime);
    }
}
