/*
 * Keeps a saved camera offset (height, depth, pitch) and field of view in PlayerPrefs, shared with
 * the other scripts through the "fov" key. Awake writes defaults on first run, and Start captures
 * the starting pose and then loads the stored values into both the sliders and the camera. While
 * edit mode is on, Update re-applies the slider-driven fields every frame. EndCamTransform then
 * either saves them or reverts to the stored ones.
 */
using UnityEngine;
using UnityEngine.UI;

public class Camera_transform : MonoBehaviour
{
    public Slider[] sliders;
    Camera cam;
    public bool cameraEditModeBool;
    /// <summary>
    /// Offsets added to the pose captured in Start, not absolute values; zoom is the field of view
    /// in degrees.
    /// </summary>
    public float posY, posZ, eulX, zoom;
    Vector3 CamPos, CamEul;

    /// <summary>
    /// Bounds for the zoom slider; the pinch-zoom code in Scripts_for_3D clamps to the same limits.
    /// </summary>
    public static int fovMinLimit = 20, fovMaxLimit = 70;

    void Awake()
    {
        // Storing defaults here, before Start, gives LoadValues real keys to read on a first run.
        if (!PlayerPrefs.HasKey("hasCustomZoom"))
        {
            posY = 0f; posZ = 0f; eulX = 0f; zoom = 26.5f;
            SaveValues();
        }
    }

    void Start()
    {
        cameraEditModeBool = true;
        cam = GetComponent<Camera>();
        CamPos = transform.position;
        CamEul = transform.eulerAngles;
        sliders[3].maxValue = fovMaxLimit; sliders[3].minValue = fovMinLimit;
        LoadValues();
        cameraEditModeBool = false;
    }

    /// <summary>
    /// Slider IDs 0 to 3 map to the same index in sliders, ID 10 resets, and any other ID turns on
    /// live editing. Values only reach the camera through Update while edit mode is on.
    /// </summary>
    public void TransformCam(int buttonID)
    {
        switch (buttonID)
        {
            case 0:
                posY = sliders[buttonID].value;
                break;
            case 1:
                posZ = sliders[buttonID].value;
                break;
            case 2:
                eulX = sliders[buttonID].value;
                break;
            case 3:
                zoom = sliders[buttonID].value;
                break;
            case 10:
                ResetValues();
                break;
            default:
                cameraEditModeBool = true;
                break;
        }
    }

    /// <summary>
    /// Cancelling reloads the stored values, which also moves the sliders and camera back to them.
    /// </summary>
    public void EndCamTransform(bool save)
    {
        cameraEditModeBool = false;
        if (save) SaveValues(); else LoadValues();
    }

    void SaveValues()
    {
        PlayerPrefs.SetString("hasCustomZoom", "yes");
        PlayerPrefs.SetFloat("posY", posY);
        PlayerPrefs.SetFloat("posZ", posZ);
        PlayerPrefs.SetFloat("eulX", eulX);
        PlayerPrefs.SetFloat("fov", zoom);
    }

    void LoadValues()
    {
        zoom = PlayerPrefs.GetFloat("fov");
        posY = PlayerPrefs.GetFloat("posY");
        posZ = PlayerPrefs.GetFloat("posZ");
        eulX = PlayerPrefs.GetFloat("eulX");

        // Sliders are moved to match the loaded values so a later TransformCam reads them back
        // unchanged.
        sliders[3].value = zoom;
        sliders[0].value = posY;
        sliders[1].value = posZ;
        sliders[2].value = eulX;

        TransformCameraNow();
    }

    void ResetValues()
    {
        posY = 0f; posZ = 0f; eulX = 0f; zoom = 26.5f;
        sliders[0].value = 0; sliders[1].value = 0; sliders[2].value = 0;
        sliders[3].value = zoom;
    }

    /// <summary>
    /// Example: a start y of 10 with posY 0.5 puts the camera at y 10.5.
    /// </summary>
    void TransformCameraNow()
    {
        transform.position = new Vector3(CamPos.x, CamPos.y + posY, CamPos.z + posZ);
        transform.eulerAngles = new Vector3(CamEul.x + eulX, CamEul.y, CamEul.z);
        cam.fieldOfView = zoom;
    }

    void Update()
    {
        if (cameraEditModeBool)
        {
            TransformCameraNow();
        }
    }
}
