/*
 * Shows Unity Ads rewarded videos for several places in the game and grants the matching reward
 * when a video is watched to the end. Each public Show method records in RewardCallType which
 * place asked, then shows the video if it is ready; HandleShowResult reads that shared value once
 * the ad finishes. Start initializes the Advertisement SDK before any of this.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class UnityAdMgr : MonoBehaviour
{
    private const string android_game_id = "YOUR_ANDROID_GAME_ID";
    private const string ios_game_id = "YOUR_IOS_GAME_ID";
    private const string rewarded_video_id = "rewardedVideo";

    [SerializeField]
    private GameObject sDailyRewardWindow = null;
    [SerializeField]
    private GameObject sGameMain = null;
    [SerializeField]
    private Text sBlockShopViewStarCount = null;
    /// <summary>
    /// Selects the reward that HandleShowResult grants: 1 is block-shop stars, 2 is shop moves, 3
    /// is the daily reward, and 4 is success-window moves; 0 or any other value grants nothing.
    /// </summary>
    private int RewardCallType = 0;
    [SerializeField]
    private GameObject sAdRewardInfoPopUp = null;
    [SerializeField]
    private int sMoveRewardAmount = 25;
    [SerializeField]
    private int sSuccessWindowMoveRewardAmount = 25;
    [SerializeField]
    private int sStarRewardAmount = 25;

    // Start is called before the first frame update
    void Start()
    {
        Initialize();
        RewardCallType = 0;
    }

    private void Initialize()
    {
        Advertisement.Initialize(android_game_id);
    }

    /// <summary>
    /// Leaves RewardCallType as it is, so a finished ad grants whatever reward was last requested,
    /// or nothing if none was.
    /// </summary>
    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady(rewarded_video_id))
        {
            // HandleShowResult is passed as the callback, so the reward is decided after the ad
            // closes, not here.
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
        }
    }

    public void ShowRewardedAdBlockShop()
    {
        // The type is set even when no ad is ready, so it also steers any later ShowRewardedAd or
        // ShowRewardVideoAd call.
        RewardCallType = 1;
        if (Advertisement.IsReady(rewarded_video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
            // The click is reported only when a video actually starts.
            sGameMain.GetComponent<KochavaManager>().AdClick("AdViewBlockShopGetStarItem");
        }
    }

    public void ShowRewardedAdInAppShop()
    {
        RewardCallType = 2;
        if (Advertisement.IsReady(rewarded_video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
            sGameMain.GetComponent<KochavaManager>().AdClick("AdViewInAppShopGetMoveItem");
        }
    }

    /// <summary>
    /// An unready ad is not a dead end here: the window's DailyReward1 runs instead, while a
    /// watched ad leads to DailyReward2 from the result handler.
    /// </summary>
    public void ShowRewardedAdDailyReward()
    {
        RewardCallType = 3;
        if (Advertisement.IsReady(rewarded_video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
            sGameMain.GetComponent<KochavaManager>().AdClick("AdViewDailyRewardGetMoveItem");
        }
        else
        {
            sDailyRewardWindow.GetComponent<RewardView>().DailyReward1();
        }
    }

    public void ShowRewardAdSuccessWindow()
    {
        RewardCallType = 4;
        if (Advertisement.IsReady(rewarded_video_id))
        {
            ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show(rewarded_video_id, options);
            sGameMain.GetComponent<KochavaManager>().AdClick("AdSuccessWindowRewardGetMoveItem");
        }
    }

    public void RequestRewardVideoAd()
    {
        if (Advertisement.IsReady(rewarded_video_id))
        {
            
        }        
    }

    /// <summary>
    /// Shows the video without checking IsReady or setting RewardCallType, so the reward depends on
    /// the type left by the last Show call.
    /// </summary>
    public void ShowRewardVideoAd()
    {
        ShowOptions options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show(rewarded_video_id, options);
    }

    /// <summary>
    /// Only a finished video grants anything; skipped and failed results are ignored.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                switch(RewardCallType)
                {
                    case 1:
                        {
                            // With 10 stars and a reward of 25, the stored total becomes 35 and
                            // the block-shop label shows 35.
                            int earnStar = Singleton<GameDataPlayControl>.Instance.EarnStar;
                            earnStar += sStarRewardAmount;
                            Singleton<GameDataPlayControl>.Instance.EarnStar = earnStar;
                            sBlockShopViewStarCount.text = earnStar.ToString();
                            sAdRewardInfoPopUp.GetComponent<AdRewardPopUp>().RewardAdStarPopUp();
                        }                    
                        break;
                    case 2:
                        {
                            // Cases 2 and 4 differ only in which amount is added; the label is
                            // then set from the stored total, e.g. 40 + 25 = 65.
                            Singleton<GameDataPlayControl>.Instance.TurnCount += sMoveRewardAmount;
                            sGameMain.GetComponent<GameMain>().ChangeTurnCountTextValue(Singleton<GameDataPlayControl>.Instance.TurnCount);
                            sAdRewardInfoPopUp.GetComponent<AdRewardPopUp>().RewardAdMovePopUp(sMoveRewardAmount);
                        }                        
                        break;
                    case 3:
                        {
                            sDailyRewardWindow.GetComponent<RewardView>().DailyReward2();
                        }
                        break;
                    case 4:
                        {
                            Singleton<GameDataPlayControl>.Instance.TurnCount += sSuccessWindowMoveRewardAmount;
                            sGameMain.GetComponent<GameMain>().ChangeTurnCountTextValue(Singleton<GameDataPlayControl>.Instance.TurnCount);
                            sAdRewardInfoPopUp.GetComponent<AdRewardPopUp>().RewardAdMovePopUp(sSuccessWindowMoveRewardAmount);
                        }
                        break;
                }
                break;
            case ShowResult.Skipped:
                break;
            case ShowResult.Failed:
                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
