/*
 * Sets this object's background to the ending image chosen in the shared play data each time it is
 * enabled, and can work out the last completed level from saved preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackgroundView : MonoBehaviour
{
    [SerializeField]
    private int sTotalLevelCount = 0;
    [SerializeField]
    private Sprite[] sEndingImages = null;

    void OnEnable()
    {
        int selectImageNum = Singleton<GameDataPlayControl>.Instance.SelectInitialImageNum;

        // An empty slot falls back to the first image.
        if (sEndingImages[selectImageNum] != null )
        {
            gameObject.GetComponent<Image>().sprite = sEndingImages[selectImageNum];            
        }
        else
        {
            gameObject.GetComponent<Image>().sprite = sEndingImages[0];
        }
    }

    void Start()
    {
    }

    /// <summary>
    /// Returns the index before the first level with no saved COMPLETESTAGE value (a missing key
    /// reads as -3). With levels 0 and 1 saved it returns 1, with none saved -1, and with all saved
    /// 0.
    /// </summary>
    public int GetClearLevelNum()
    {
        int result = 0;
        for(int i = 0; i < sTotalLevelCount; ++i)
        {
            if(PlayerPrefs.GetInt("COMPLETESTAGE" + i, -3) < 0)
            {
                Debug.Log(string.Format("i = {0}", i));
                result = i - 1;
                return result;
            }
        }
        return 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
