using UnityEngine;
using UnityEngine.UI;

public class CanvasScaleFix : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        UpdateResolutionRate();
    }

    void UpdateResolutionRate()
    {
        // 가로 및 세로 길이
        float width = Screen.width;
        float height = Screen.height;

        // 해상도
        float screenRatio = width / height;

        // Runs once at Start. Screens at width/height 0.74 or wider match height, e.g. 1536×2048 =
        // 0.75. Narrower screens match width, e.g. 1080×1920 = 0.5625.
        if (screenRatio >= 0.74f)
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 1.0f;
        }
        else
        {
            GetComponent<CanvasScaler>().matchWidthOrHeight = 0.0f;
        }
    }        

    // Update is called once per frame
    void Update()
    {
        
    }
}
