/*
 * Switches between screen objects and runs the AR view. Entering screen 1 shows an interstitial,
 * turns on sensor rotation, starts the camera feed behind the UI and spawns a model in front of
 * the viewer. Each frame this object's rotation eases toward the sensor rotation. Escape or exit
 * goes back to screen 0, or quits from screen 0. goModel holds the spawned model, so restart and
 * exit destroy it before another is made.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class MainController : MonoBehaviour
{
    public WebCamTexture webCamTexture;
    public RawImage imgCam;
    public GameObject[] goScreen;
    public Transform goModelPref;
    public Transform goModel;
    public Scrollbar throtleSlider;
    private bool isGyroAvaliable;
    public float speed = 3;
    public int screenN = 1;

    /// <summary>
    /// Uses the first listed camera by name, or the default constructor when none is listed. It
    /// binds the texture to both the RawImage and its material.
    /// </summary>
    void InitCam()
    {
        if (WebCamTexture.devices.Length > 0)
        {
            webCamTexture = new WebCamTexture(WebCamTexture.devices[0].name);
        }
        else
            webCamTexture = new WebCamTexture();


        
        print(webCamTexture.width + " "+ webCamTexture.height);
        Debug.Log("Camera devices:");
        foreach (WebCamDevice device in WebCamTexture.devices)
        {
            Debug.Log(device.name);
        }

        imgCam.texture = webCamTexture;
        imgCam.material.mainTexture = webCamTexture;
    }
    void Awake ()
    {
        // Starting on screen 0 hides every other screen at launch.
        SetScreen(0);
    }
    public void SetScreen(int number)
    {
        screenN = number;

        foreach (GameObject go in goScreen)
        {
            if (go != null)
                go.SetActive(false);
        }
        // An index past the array leaves all screens hidden instead of throwing.
        if (goScreen.Length > number)
        {
            if (goScreen[number] != null)
                goScreen[number].SetActive(true);
        }

        if (number == 1)
        {
            AdController.ShowInterstitial(true);
            StartCoroutine("LoadingScene");
        }
            
    }
    /// <summary>
    /// Waits one second after activating sensor rotation, then starts the camera and places the
    /// model, which reads SensorHelper.rotation.
    /// </summary>
    IEnumerator LoadingScene()
    {
        isGyroAvaliable = false;
        SensorHelper.ActivateRotation();
        isGyroAvaliable = true;
        yield return new WaitForSeconds(1);

        Show(true);

        PositionPlane();


        yield return new WaitForEndOfFrame();
    }

    void PositionPlane()
    {
        Vector3 camV = Camera.main.transform.forward;
        // Zeroing y keeps only the horizontal heading: forward (0.6, 0.8, 0) becomes (1, 0, 0)
        // after Normalize, so the model lands at (20, 0, 0).
        camV.y = 0;
        camV.Normalize();
        throtleSlider.value = 0;
        if (goModel != null)
            Destroy(goModel.gameObject);
        goModel = Instantiate(goModelPref);
        goModel.position = camV * 20;
        // Only the sensor's yaw is kept, so the model stays upright whatever the phone's tilt.
        goModel.eulerAngles = new Vector3(0, SensorHelper.rotation.eulerAngles.y, 0);
    }
    public void BtnRestart()
    {
        AdController.ShowInterstitial(true);
        PositionPlane();
    }


    public void Show(bool bShow)
    {
        // The texture is created on first use, so Show works before any InitCam call.
        if (webCamTexture == null)
        {
            InitCam();
        }

        if (bShow)
        {
            webCamTexture.Play();
        }
        else
        {
            webCamTexture.Stop();
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (isGyroAvaliable)
        {
            // With speed 3 and a 0.016 s frame, t is 0.048, so each frame closes about 5% of the
            // remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, SensorHelper.rotation, Time.deltaTime * speed);
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            BtnExit_Click();
        }
    }


    public void BtnExit_Click()
    {
        // Escape on the first screen quits. On any other screen it removes the model and returns
        // to screen 0.
        if (screenN == 0)
        {
            Application.Quit();
        }
        else
        {
            //plane stuff reset
            if (goModel != null)
                Destroy(goModel.gameObject);
            AdController.ShowInterstitial(AdController.ADProvider.UnityAD);
            SetScreen(0);
        }
    }
}
