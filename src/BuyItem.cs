/*
 * Drives the in-app shop window: on enable it raises a front background, flags a missing internet
 * connection and shows subscription status, and its buttons start purchases through the Purchaser
 * on the init object or grant move rewards. Subscribers get the move reward at once, while others
 * watch a rewarded ad whose callback in UnityAdMgr grants it. Opening the window disables PlayMain
 * on the game object, and disabling the window hides the front background again.
 */
using UnityEngine;
using CompleteProject;
using UnityEngine.UI;
using System;

public class BuyItem : MonoBehaviour
{
    [SerializeField]
    private GameObject sInitMain = null;
    [SerializeField]
    private GameObject sSubscriptionPopUp = null;
    [SerializeField]
    private GameObject sOpenSubscriptionPopUpButton = null;
    [SerializeField]
    private Text sSubscriptionInfoText = null;
    [SerializeField]
    private GameObject sFrontBackgroud = null;
    [SerializeField]
    private Sprite[] sSubscriptionButtonImages = null;
    [SerializeField]
    private GameObject sGameMain = null;
    [SerializeField]
    private GameObject sAdRewardInfoPopUp = null;
    [SerializeField]
    private int sTurnRewardAmount = 25;

    private void OnEnable()
    {
        // 인터넷 끊길시 대비 배경화면 온
        sFrontBackgroud.SetActive(true);

        // 인터넷 연결 끊겼을 경우 처리
        if(Application.internetReachability == NetworkReachability.NotReachable)
        {
            // The child is looked up by name, so it must be named exactly this.
            gameObject.transform.Find("NotInternetConnectImage").gameObject.SetActive(true);
        }

        // 구독 정보 초기화.
        sSubscriptionInfoText.text = string.Empty;
             
        // 구독권 판매 시작 처리        
        if (Singleton<GameDataPlayControl>.Instance.SubscriptionItemOk)
        {
            SubscriptionInfoDisplay();
            OpenBuySubscriptionButtonOnOff(false);
        }
        else
        {
            OpenBuySubscriptionButtonOnOff(true);
        }
    }

    /// <summary>
    /// Subscribers skip the ad: their turns rise by sTurnRewardAmount at once (e.g. 40 + 25 = 65),
    /// the label and popup are updated, and the click is reported to KochavaManager. For everyone
    /// else the reward is granted later by UnityAdMgr, once the ad finishes.
    /// </summary>
    public void ShowAdRewardMoveItemButtonClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        if (Singleton<GameDataPlayControl>.Instance.SubscriptionItemOk)
        {
            int turnCount = Singleton<GameDataPlayControl>.Instance.TurnCount;
            Singleton<GameDataPlayControl>.Instance.TurnCount = turnCount + sTurnRewardAmount;
            sGameMain.GetComponent<GameMain>().ChangeTurnCountTextValue(turnCount + sTurnRewardAmount);
            sAdRewardInfoPopUp.GetComponent<AdRewardPopUp>().RewardAdMovePopUp(sTurnRewardAmount);
            sGameMain.GetComponent<KochavaManager>().AdClick("AdViewInAppShopSubsciptionGetMoveItem");
        }
        else
        {
            sInitMain.GetComponent<UnityAdMgr>().ShowRewardedAdInAppShop();
        }
    }

    /// <summary>
    /// Swaps between the two button sprites, index 0 when subscribing is offered and 1 when it is
    /// not, and turns the Button component off so the button ignores clicks.
    /// </summary>
    public void OpenBuySubscriptionButtonOnOff(bool value)
    {
        if (value)
        {
            sOpenSubscriptionPopUpButton.GetComponent<Image>().sprite = sSubscriptionButtonImages[0];
            sOpenSubscriptionPopUpButton.GetComponent<Button>().enabled = true;
        }
        else
        {
            sOpenSubscriptionPopUpButton.GetComponent<Image>().sprite = sSubscriptionButtonImages[1];
            sOpenSubscriptionPopUpButton.GetComponent<Button>().enabled = false;
        }
    }

    public void OpenBuySubscriptionPopUp()
    {
        if(!Singleton<GameDataPlayControl>.Instance.SubscriptionItemOk)
        {
            SoundManager.Instance.Play_ButtonClick_Effect_Sound();
            sSubscriptionPopUp.SetActive(true);
        }        
    }

    /// <summary>
    /// Uses the localized text with id 71 as a format string, filling its first placeholder with
    /// the subscription expiry date.
    /// </summary>
    public void SubscriptionInfoDisplay()
    {
        string subscriptionText = Singleton<MultiLang>.Instance.GetText(71);
        sSubscriptionInfoText.text = string.Format(subscriptionText, Singleton<GameDataPlayControl>.Instance.SubscriptionExpiredDate);
    }

    public void InitFrontBackground()
    {
        sFrontBackgroud.SetActive(false);
    }

    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Non-subscribers see the subscription popup at most once per day: it opens only when the
    /// stored date is earlier than today, and today's date is then saved, so a second visit on the
    /// same day shows only the shop.
    /// </summary>
    public void ShowBuyItemWindow()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sGameMain.GetComponent<PlayMain>().enabled = false;
        if (Singleton<GameDataPlayControl>.Instance.SubscriptionItemOk)
        {
            gameObject.SetActive(true);
        }
        else if(DateTime.Parse(Singleton<GameDataPlayControl>.Instance.SubscriptionPopUpOpenDate) < DateTime.Today)
        {
            sSubscriptionPopUp.SetActive(true);
            gameObject.SetActive(true);
            // Saved in the current culture's short date format, which DateTime.Parse reads back on
            // the next check.
            string today = DateTime.Today.ToShortDateString();
            Singleton<GameDataPlayControl>.Instance.SubscriptionPopUpOpenDate = today;
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    public void PrevButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        gameObject.SetActive(false);
    }

    public void RestoreButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sInitMain.GetComponent<Purchaser>().RestorePurchases();
        Debug.Log("RestoreButtonOnClick()");
    }

    public void Move250ButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        // Each move-pack button maps to one Purchaser product, from 250 to BuyProduct1 through
        // 2000 to BuyProduct4, and the swipe item uses BuyProduct5.
        sInitMain.GetComponent<Purchaser>().BuyProduct1();
        Debug.Log("Move250ButtonOnClick()");
    }

    public void Move500ButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sInitMain.GetComponent<Purchaser>().BuyProduct2();
        Debug.Log("Move500ButtonOnClick()");
    }

    public void Move1000ButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sInitMain.GetComponent<Purchaser>().BuyProduct3();
        Debug.Log("Move1000ButtonOnClick()");
    }

    public void Move2000ButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sInitMain.GetComponent<Purchaser>().BuyProduct4();
        Debug.Log("Move2000ButtonOnClick()");
    }

    public void SwipeItemButtonOnClick()
    {
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        sInitMain.GetComponent<Purchaser>().BuyProduct5();
        Debug.Log("SwipeItemButtonOnClick()");
    }

    /// <summary>
    /// Hiding the shop also hides the front background raised in OnEnable.
    /// </summary>
    private void OnDisable()
    {
        InitFrontBackground();
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
