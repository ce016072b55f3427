using UnityEngine;

public class SimpleRotation : MonoBehaviour
{
    Vector3 tmp;
    Vector3 curRot;
    public Vector3 rot;
    public float speed;

    // Use this for initialization
    void Start()
    {
        SensorHelper.ActivateRotation();
        // Snapping first means Update only smooths later sensor changes.
        transform.rotation = SensorHelper.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = Quaternion.Slerp(transform.rotation, SensorHelper.rotation, Time.deltaTime * speed);
    }
}
