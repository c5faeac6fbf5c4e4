/*
 * Decides when an interstitial ad may be shown, using a per-level step count set in the Inspector.
 * One overload tests the stage number it is given, and the other keeps its own running count for
 * the current level; levels past the end of the array reuse its last entry.
 */
using UnityEngine;

public class AdRule : MonoBehaviour
{
    [SerializeField]
    private int[] sInterstitialAdSteps;
    private int StageCount;
    private int CurrentLevel;

    void Awake()
    {
        CurrentLevel = 0;
        StageCount = 0;
    }

    void Start()
    {
    }

    /// <summary>
    /// Stateless check, where stageNum is zero-based, hence the +1: with a step of 3, stageNum 2
    /// gives stage 3, and 3 % 3 = 0, so it returns true.
    /// </summary>
    public bool RequestInterstialAdOK(int levelNum, int stageNum)
    {
        int mod = 0;
        int stage = stageNum + 1;
        if(sInterstitialAdSteps.Length > levelNum)
        {
            mod = stage % sInterstitialAdSteps[levelNum];
        }
        else
        {
            mod = stage % sInterstitialAdSteps[sInterstitialAdSteps.Length - 1];
        }
        if(mod == 0)
        {
            Debug.Log("RequestInterstitialAdOK() true");
            return true;
        }
        return false;
    }

    /// <summary>
    /// Stateful check: the count restarts when the level changes, and with a step of 3, successive
    /// calls return false, false, true, then repeat.
    /// </summary>
    public bool RequestInterstialAdOK(int levelNum)
    {
        if(CurrentLevel != levelNum)
        {
            CurrentLevel = levelNum;
            StageCount = 0;
        }

        if (sInterstitialAdSteps.Length > levelNum)
        {
            if(StageCount >= sInterstitialAdSteps[levelNum] - 1)
            {
                StageCount = 0;
                return true;
            }
            else
            {
                StageCount++;
                return false;
            }
        }
        else
        {
            if (StageCount >= sInterstitialAdSteps[sInterstitialAdSteps.Length - 1] - 1)
            {
                StageCount = 0;
                return true;
            }
            else
            {
                StageCount++;
                return false;
            }
        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
