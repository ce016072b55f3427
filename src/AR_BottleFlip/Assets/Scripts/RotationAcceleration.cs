/*
 * Turns accelerometer readings into a rotation each frame. The x axis adds to yaw and sets roll,
 * and the z axis sets pitch. Optional jitter is added, and SmoothDamp eases the result over tm
 * seconds.
 */
using UnityEngine;
using UnityEngine.UI;

public class RotationAcceleration : MonoBehaviour
{
    public Text txtAcc;
    float cameraMovementSpeed = 0.4f;
    [Range(-1, 1)]
    public float xr;
    public float hRotation,vRotation;
    public bool tremor;
    public float tm = 0.5f;
    Vector2 velocity;
    Vector2 cur;

    void Start()
    {
        cur = new Vector2(Input.acceleration.x, -Input.acceleration.z);
    }

    void Update()
    {
        txtAcc.text = Input.acceleration.ToString();
        hRotation -= Input.acceleration.z * cameraMovementSpeed;
        xr = Input.acceleration.x;
        float x = xr;
        if (tremor)
        {
            x += UnityEngine.Random.Range(-0.07f,0.07f) ;
        }
        cur = Vector2.SmoothDamp(cur, new Vector2(x, -Input.acceleration.z), ref velocity, tm);

        vRotation += xr * cameraMovementSpeed;
        // Lerp clamps t to 0..1, so readings map to at most ±90 degrees; for example, cur.y of
        // -0.5 gives -45 degrees of pitch.
        transform.rotation = Quaternion.Euler(Mathf.Lerp(0f, 90f, Mathf.Abs(cur.y)) * Mathf.Sign(cur.y), vRotation, Mathf.Lerp(0f, 90f, Mathf.Abs(cur.x)) * Mathf.Sign(cur.x)*(-1));
    }
}
