/*
 * Keeps the player's saved game state (progress counters, settings flags, subscription dates and
 * the list of bought shop items) in Unity PlayerPrefs behind one singleton component. Most
 * properties read their key on every get and write and save it on every set, so the private fields
 * only cache the last value seen. Awake checks for the ISPLAYING key: on first run it seeds the
 * keys with starting values, and otherwise it reloads the bought-item list from its JSON string.
 * The bought items are a BuyItemList of ShopItemData. AddBuyItem appends to that list and saves it
 * again as a whole, and CheckBuyItem searches it by name.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// One bought shop item. JsonUtility writes its public fields by their names into the BUYITEMLIST
/// string, so if a field is renamed, saved lists no longer fill it on load.
/// </summary>
[Serializable]
public class ShopItemData
{
    /// <summary>
    /// The only field CheckBuyItem compares, using exact string equality.
    /// </summary>
    public string name;
    public bool isOwn;      // 보유했는지
}

// Item 구입 여부 판단 데이터 (JSON 형식으로 입출력 됩니다.)
[Serializable]
public class BuyItemList {
	/// <summary>
	/// Awake and AddBuyItem set this to BuyList.Count after each change, so in the stored JSON it
	/// mirrors the list length.
	/// </summary>
	public int BuyBlockCount;   // Item이 들어 있는 List의 Count
	public List<ShopItemData> BuyList;  // Block 아이템이 들어 있는 List
}

/// <summary>
/// The PlayerPrefs key strings in this class are the save format. Changing one makes existing
/// stored values unreachable, and getters then return 0, an empty string or their stated fallback.
/// </summary>
public class GameDataPlayControl : Singleton<GameDataPlayControl>
{
    /// <summary>
    /// Starting block type, written to CurrentBlockType on first run.
    /// </summary>
    private int sCurrentBlockType = 0;
    /// <summary>
    /// In-memory copy of the bought-item list, created in Awake. AddBuyItem, CheckBuyItem and
    /// LoadBuyItem all use it, so none of them should run before Awake.
    /// </summary>
    BuyItemList vItemList;
	
	/// <summary>
	/// Like most backing fields here, this only caches the last value read or written; the getter
	/// goes back to PlayerPrefs each time.
	/// </summary>
	private int totalStage = 0;
    public int TotalStage
    {
        get
        {
            // The cached field is the default, so if the key is missing (for example after
            // DeleteAll) this returns the last value seen in this run rather than 0.
            totalStage = PlayerPrefs.GetInt("TOTALSTAGE", totalStage);
            return totalStage;
        }
        set
        {
            totalStage = value;
            PlayerPrefs.SetInt("TOTALSTAGE", value);
            PlayerPrefs.Save();
        }
    }
	
    /// <summary>
    /// Star count given on first run through EarnStar.
    /// </summary>
    int sEarnStar = 50;
    private int earnStar = 0;
    public int EarnStar
    {
        get
        {
            // Same fallback as TotalStage: a missing key yields the last cached value.
            earnStar = PlayerPrefs.GetInt("EARNSTAR", earnStar);
            return earnStar;
        }
        set
        {
            earnStar = value;
            PlayerPrefs.SetInt("EARNSTAR", value);
            PlayerPrefs.Save();
        }
    }
    private int currentBlockType = 0;
    public int CurrentBlockType
    {
        get
        {
            // Same cached-field fallback as TotalStage when the key is missing.
            currentBlockType = PlayerPrefs.GetInt("CURRENTBLOCKTYPE", currentBlockType);
            return currentBlockType;
        }
        set
        {
            Debug.Log(string.Format("GameDataPlayControls CurrentBlockType = {0}", value));
            currentBlockType = value;
            PlayerPrefs.SetInt("CURRENTBLOCKTYPE", value);
            PlayerPrefs.Save();
            // Reads the key back right after saving and logs what was actually stored.
            Debug.Log("CurrentBlockType = " + PlayerPrefs.GetInt("CURRENTBLOCKTYPE"));
        }
    }

    private string rewardDate;
    public string RewardDate
    {
        get
        {
            // No default is given, so a missing key reads as an empty string.
            rewardDate = PlayerPrefs.GetString("REWARDDATE");
            return rewardDate;
        }
        set
        {
            PlayerPrefs.SetString("REWARDDATE", value);
            PlayerPrefs.Save();
            rewardDate = value;
        }
    }

    private int rewardCount = 0;
    public int RewardCount
    {
        get
        {
            // A missing key reads as 0.
            rewardCount = PlayerPrefs.GetInt("REWARDCOUNT");
            return rewardCount;
        }
        set
        {
            PlayerPrefs.SetInt("REWARDCOUNT", value);
            PlayerPrefs.Save();
            rewardCount = value;
        }
    }

    private bool soundOnOff;
    public bool SoundOnOff
    {
        get
        {
            int soundOnOfInt;
            soundOnOfInt = PlayerPrefs.GetInt("SOUNDONOFF");
            // Only 1 and 0 are mapped. Any other stored number leaves the cached field as it was,
            // so the result then depends on the previous get or set in this run.
            if (soundOnOfInt == 1)
            {
                soundOnOff = true;
            }
            else if (soundOnOfInt == 0)
            {
                soundOnOff = false;
            }
            return soundOnOff;
        }
        set
        {
            // Stored as 1 or 0 because PlayerPrefs has no bool type.
            if (value == true)
            {
                PlayerPrefs.SetInt("SOUNDONOFF", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("SOUNDONOFF", 0);
                PlayerPrefs.Save();
            }
            soundOnOff = value;
        }
    }
    private bool musicOnOff;
    public bool MusicOnOff
    {
        get
        {
            int onOfInt;
            // Same mapping as SoundOnOff: 1 is on and 0 is off. Other numbers keep the cached
            // value, and a missing key reads as 0, so off.
            onOfInt = PlayerPrefs.GetInt("MUSICONOFF");
            if (onOfInt == 1)
            {
                musicOnOff = true;
            }
            else if (onOfInt == 0)
            {
                musicOnOff = false;
            }
            return musicOnOff;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("MUSICONOFF", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("MUSICONOFF", 0);
                PlayerPrefs.Save();
            }
            musicOnOff = value;
        }
    }

    private bool stageAdsOff = false;

    public bool StageAdsOff
    {
        get
        {
            int StageAdsOffBool;
            StageAdsOffBool = PlayerPrefs.GetInt("STAGEADSOFF");
            // Unlike SoundOnOff, anything other than 1 is false, including a missing key.
            if (StageAdsOffBool == 1)
            {
                stageAdsOff = true;
            }
            else
            {
                stageAdsOff = false;
            }
            return stageAdsOff;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("STAGEADSOFF", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("STAGEADSOFF", 0);
                PlayerPrefs.Save();
            }
            stageAdsOff = value;
        }
    }

    /// <summary>
    /// Held in memory only and never written to PlayerPrefs, so it starts at 0 on every launch, and
    /// Awake's first-run value of 1 lasts only for that session.
    /// </summary>
    int tutorialViewCheck;
    public int TutorialViewCheck
    {
        get
        {
            return tutorialViewCheck;
        }
        set
        {
            tutorialViewCheck = value;
        }
    }

    int stageTutorialView;
    public int StageTutorialView
    {
        get
        {
            // A missing key reads as 0; Awake stores 1 on first run.
            stageTutorialView = PlayerPrefs.GetInt("STAGETUTORIALVIEW");
            return stageTutorialView;
        }
        set
        {
            stageTutorialView = value;
            PlayerPrefs.SetInt("STAGETUTORIALVIEW", value);
            PlayerPrefs.Save();
        }
    }

    int turnCount;
    public int TurnCount
    {
        get
        {
            // -1 marks a missing key and is turned into 0, so a stored -1 also reads as 0.
            int checkTurnCount = PlayerPrefs.GetInt("TURNCOUNT",-1);
            if (checkTurnCount == -1)
            {
                checkTurnCount = 0;
            }
            turnCount = checkTurnCount;
            return turnCount;
        }
        set
        {
            PlayerPrefs.SetInt("TURNCOUNT", value);
            PlayerPrefs.Save();
            turnCount = value;
        }
    }

    private bool testMode = false;
    public bool TestMode
    {
        get
        {
            int testBool;
            testBool = PlayerPrefs.GetInt("TESTMODE");
            if (testBool == 1)
            {
                testMode = true;
            }
            else
            {
                testMode = false;
            }
            return testMode;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("TESTMODE", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("TESTMODE", 0);
                PlayerPrefs.Save();
            }
            testMode = value;
        }
    }

    bool gameFingerAnimation1Ok;
    public bool GameFingerAnimation1Ok
    {
        get
        {
            int onOfInt;
            // Any value other than 1, or a missing key, is false; Awake stores true on first run.
            onOfInt = PlayerPrefs.GetInt("GAMEFINGERANIMAION1OK");
            if (onOfInt == 1)
            {
                gameFingerAnimation1Ok = true;
            }
            else
            {
                gameFingerAnimation1Ok = false;
            }
            return gameFingerAnimation1Ok;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION1OK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION1OK", 0);
                PlayerPrefs.Save();
            }
            gameFingerAnimation1Ok = value;
        }
    }

    bool gameFingerAnimation2Ok;
    public bool GameFingerAnimation2Ok
    {
        get
        {
            int onOfInt;
            onOfInt = PlayerPrefs.GetInt("GAMEFINGERANIMAION2OK");
            if (onOfInt == 1)
            {
                gameFingerAnimation2Ok = true;
            }
            else
            {
                gameFingerAnimation2Ok = false;
            }
            return gameFingerAnimation2Ok;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION2OK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION2OK", 0);
                PlayerPrefs.Save();
            }
            gameFingerAnimation2Ok = value;
        }
    }

    bool gameFingerAnimation3Ok;
    public bool GameFingerAnimation3Ok
    {
        get
        {
            int onOfInt;
            onOfInt = PlayerPrefs.GetInt("GAMEFINGERANIMAION3OK");
            if (onOfInt == 1)
            {
                gameFingerAnimation3Ok = true;
            }
            else
            {
                gameFingerAnimation3Ok = false;
            }
            return gameFingerAnimation3Ok;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION3OK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("GAMEFINGERANIMAION3OK", 0);
                PlayerPrefs.Save();
            }
            gameFingerAnimation3Ok = value;
        }
    }

    bool levelFingerAnimationOk;
    public bool LevelFingerAnimationOk
    {
        get
        {
            int onOfInt;
            onOfInt = PlayerPrefs.GetInt("LEVELFINGERANIMAIONOK");
            if (onOfInt == 1)
            {
                levelFingerAnimationOk = true;
            }
            else
            {
                levelFingerAnimationOk = false;
            }
            return levelFingerAnimationOk;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("LEVELFINGERANIMAIONOK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("LEVELFINGERANIMAIONOK", 0);
                PlayerPrefs.Save();
            }
            levelFingerAnimationOk = value;
        }
    }

    int clearStageCount = 0;
    public int ClearStageCount
    {
        get
        {
            // A missing key reads as 0, which is also the value Awake stores on first run.
            clearStageCount = PlayerPrefs.GetInt("CLEARSTAGECOUNT");
            return clearStageCount;
        }
        set
        {
            PlayerPrefs.SetInt("CLEARSTAGECOUNT", value);
            PlayerPrefs.Save();
            clearStageCount = value;
        }
    }

    bool allClearLevel = false;
    public bool AllClearLevel
    {
        get
        {
            int allClearLevelInt;
            // Any nonzero value is true. The getter returns directly and never updates the
            // allClearLevel field, which only the setter writes.
            allClearLevelInt = PlayerPrefs.GetInt("ALLCLEARLEVEL");
            if (allClearLevelInt == 0)
            {
                return false;
            }
            return true;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ALLCLEARLEVEL", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("ALLCLEARLEVEL", 0);
                PlayerPrefs.Save();
            }
            allClearLevel = value;
        }
    }

    int openreview;

    public int OpenReview
    {
        get
        {
            // A missing key reads as 0, while first run stores 1.
            openreview = PlayerPrefs.GetInt("OPENREVIEW");
            return openreview;
        }
        set
        {
            PlayerPrefs.SetInt("OPENREVIEW", value);
            PlayerPrefs.Save();
            openreview = value;
        }
    }

    string reviewdate;

    public string ReviewDate
    {
        get
        {
            reviewdate = PlayerPrefs.GetString("REVIEWDATE");
            return reviewdate;
        }
        set
        {
            PlayerPrefs.SetString("REVIEWDATE", value);
            PlayerPrefs.Save();
            reviewdate = value;
        }
    }

    int openviral;

    public int OpenViral
    {
        get
        {
            openviral = PlayerPrefs.GetInt("OPENVIRAL");
            return openviral;
        }
        set
        {
            PlayerPrefs.SetInt("OPENVIRAL", value);
            PlayerPrefs.Save();
            openviral = value;
        }
    }

    int totalStarScoreCount = 0;

    public int TotalStarScoreCount
    {
        get
        {
            totalStarScoreCount = PlayerPrefs.GetInt("TOTALSTARSCORECOUNT");
            return totalStarScoreCount;
        }
        set
        {
            PlayerPrefs.SetInt("TOTALSTARSCORECOUNT", value);
            PlayerPrefs.Save();
            totalStarScoreCount = value;
        }
    }

    int swapBlockItemCount = 0;

    public int SwapBlockItemCount
    {
        get
        {
            swapBlockItemCount = PlayerPrefs.GetInt("SWAPBLOCKITEMCOUNT");
            return swapBlockItemCount;
        }
        set
        {
            // This setter doesn't call PlayerPrefs.Save, so the value reaches disk only when a
            // later Save runs, such as the next call to another setter here.
            PlayerPrefs.SetInt("SWAPBLOCKITEMCOUNT", value);
            swapBlockItemCount = value;
        }
    }


    bool subscriptionItemOK = false;

    public bool SubscriptionItemOk
    {
        get
        { 
            // Any positive stored value counts as owned; 0, negatives and a missing key give
            // false.
            if (PlayerPrefs.GetInt("SUBSCRIPTIONITEMOK") > 0)
            {
                subscriptionItemOK = true;
            }
            else
            {
                subscriptionItemOK = false;
            }
            return subscriptionItemOK;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("SUBSCRIPTIONITEMOK", 1);
                PlayerPrefs.Save();
                subscriptionItemOK = true;
            }
            else
            {
                PlayerPrefs.SetInt("SUBSCRIPTIONITEMOK", 0);
                PlayerPrefs.Save();
                subscriptionItemOK = false;
            }
        }
    }

    string buySubscriptionDate;

    public string BuySubscriptionDate
    {
        get
        {
            // Empty string when the key is missing; InitSubscriptionItem fills it with yesterday's
            // short date.
            buySubscriptionDate = PlayerPrefs.GetString("BUYSUBSCRIPTIONDATE");
            return buySubscriptionDate;
        }
        set
        {
            PlayerPrefs.SetString("BUYSUBSCRIPTIONDATE", value);
            PlayerPrefs.Save();
            buySubscriptionDate = value;
        }
    }

    string buySubscriptionLocalDate;

    public string BuySubscriptionLocalDate
    {
        get
        {
            buySubscriptionLocalDate = PlayerPrefs.GetString("BUYSUBSCRIPTIONLOCALDATE");
            return buySubscriptionLocalDate;
        }
        set
        {
            PlayerPrefs.SetString("BUYSUBSCRIPTIONLOCALDATE", value);
            PlayerPrefs.Save();
            buySubscriptionLocalDate = value;
        }
    }

    int buySubscriptionValue = 0;

    public int BuySubscriptionValue
    {
        get
        {
            buySubscriptionValue = PlayerPrefs.GetInt("BUYSUBSCRIPTIONVALUE");
            return buySubscriptionValue;
        }
        set
        {
            PlayerPrefs.SetInt("BUYSUBSCRIPTIONVALUE", value);
            PlayerPrefs.Save();
            buySubscriptionValue = value;
        }
    }

    string giveSubscriptionDate;

    public string GiveSubscriptionDate
    {
        get
        {
            giveSubscriptionDate = PlayerPrefs.GetString("GIVESUBSCRIPTIONDATE");
            return giveSubscriptionDate;
        }
        set
        {
            PlayerPrefs.SetString("GIVESUBSCRIPTIONDATE", value);
            PlayerPrefs.Save();
            Debug.Log(string.Format("GiveSubscriptionDate = {0}", value));
            giveSubscriptionDate = value;
        }
    }

    string subscriptionPopUpOpenDate;

    public string SubscriptionPopUpOpenDate
    {
        get
        {
            subscriptionPopUpOpenDate = PlayerPrefs.GetString("SUBSCRIPTIONPOPUPOPENDATE");
            return subscriptionPopUpOpenDate;
        }
        set
        {
            PlayerPrefs.SetString("SUBSCRIPTIONPOPUPOPENDATE", value);
            PlayerPrefs.Save();
            Debug.Log(string.Format("SubscripttionPopUpOpenDate = {0}", value));
            subscriptionPopUpOpenDate = value;
        }
    }

    int countryCode;

    public int CountryCode
    {
        get
        {
            // -1 is returned when no country code has ever been stored.
            int getIntCoutryCode = PlayerPrefs.GetInt("COUNTRYCODE",-1);
            PlayerPrefs.Save();
            countryCode = getIntCoutryCode;
            return countryCode;
        }
        set
        {
            PlayerPrefs.SetInt("COUNTRYCODE", value);
            PlayerPrefs.Save();
            countryCode = value;
        }
    }

    bool openintroViewOk = false;
    public bool OpenintroViewOk
    {
        get
        {
            int onOfInt;
            // Defaults to 1, so a missing key reads as true, unlike the other flags here.
            onOfInt = PlayerPrefs.GetInt("OPENINTROVIEWOK",1);
            PlayerPrefs.Save();
            if (onOfInt == 1)
            {
                openintroViewOk = true;
            }
            else
            {
                openintroViewOk = false;
            }
            return openintroViewOk;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("OPENINTROVIEWOK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("OPENINTROVIEWOK", 0);
                PlayerPrefs.Save();
            }
            openintroViewOk = value;
        }
    }

    int openSwapInfoPopUpOpenCount;

    public int OpenSwapInfoPopUpOpenCount
    {
        get
        {
            // A missing key gives -1, which is returned as is rather than mapped to 0.
            int getIntOpenSwapInfoPopUpOpenCount = PlayerPrefs.GetInt("OPENSWAPINFOPOPUPOPENCOUNT", -1);
            openSwapInfoPopUpOpenCount = getIntOpenSwapInfoPopUpOpenCount;
            return openSwapInfoPopUpOpenCount;
        }
        set
        {
            PlayerPrefs.SetInt("OPENSWAPINFOPOPUPOPENCOUNT", value);
            PlayerPrefs.Save();
            openSwapInfoPopUpOpenCount = value;
        }
    }

    bool isExpired = false;
    public bool IsExpired
    {
        get
        {
            // Both 0 and the missing-key default -1 mean not expired; any other stored number
            // means expired. Only the setter writes the isExpired field.
            int expired = PlayerPrefs.GetInt("ISEXPIRED", -1);
            if (expired == 0 || expired == -1)
            {
                return false;
            }
            return true;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ISEXPIRED", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("ISEXPIRED", 0);
                PlayerPrefs.Save();
            }
            isExpired = value;
        }
    }

    string subscriptionExpiredDate;

    public string SubscriptionExpiredDate
    {
        get
        {
            // A missing key returns the literal text "empty", so callers that parse this as a date
            // must handle that string.
            string expiredDate = PlayerPrefs.GetString("SUBSCRIPTIONEXPIREDDATE", "empty");
            subscriptionExpiredDate = expiredDate;
            return subscriptionExpiredDate;
        }
        set
        {
            PlayerPrefs.SetString("SUBSCRIPTIONEXPIREDDATE", value);
            PlayerPrefs.Save();
            subscriptionExpiredDate = value;
        }
    }

    string subscriptionLocalExpiredDate;

    public string SubscriptionLocalExpiredDate
    {
        get
        {
            // Same "empty" fallback as SubscriptionExpiredDate.
            string expiredDate = PlayerPrefs.GetString("SUBSCRIPTIONLOCALEXPIREDDATE", "empty");
            subscriptionLocalExpiredDate = expiredDate;
            return subscriptionLocalExpiredDate;
        }
        set
        {
            PlayerPrefs.SetString("SUBSCRIPTIONLOCALEXPIREDDATE", value);
            PlayerPrefs.Save();
            subscriptionLocalExpiredDate = value;
        }
    }

    int giveSubscriptionItemCount;

    public int GiveSubscriptionItemCount
    {
        get
        {
            // The local variable hides the field, so the field is reached through this.; a missing
            // key returns -1.
            int giveSubscriptionItemCount = PlayerPrefs.GetInt("GIVESUBSCRIPTIONITEMCOUNT", -1);
            this.giveSubscriptionItemCount = giveSubscriptionItemCount;
            return this.giveSubscriptionItemCount;
        }
        set
        {
            PlayerPrefs.SetInt("GIVESUBSCRIPTIONITEMCOUNT", value);
            PlayerPrefs.Save();
            giveSubscriptionItemCount = value;
        }
    }

    bool isTrialCheck = false;
    public bool IsTrialCheck
    {
        get
        {
            // The first read of a missing key stores 0 and saves it, so from then on the key
            // exists and reads as a stored false.
            int isTrialCheck = PlayerPrefs.GetInt("ISTRIALCHECK", -1);
            if (isTrialCheck == -1)
            {
                PlayerPrefs.SetInt("ISTRIALCHECK", 0);
                PlayerPrefs.Save();
                this.isTrialCheck = false;
            }
            else if (isTrialCheck == 1)
            {
                this.isTrialCheck = true;
            }
            else
            {
                this.isTrialCheck = false;
            }
            return this.isTrialCheck;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("ISTRIALCHECK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("ISTRIALCHECK", 0);
                PlayerPrefs.Save();
            }
            isTrialCheck = value;
        }
    }

    int totalUseMoveItemCount = 0;
    public int TotalUseMoveItemCount
    {
        get
        {
            int getTotalUseMoveItemCount = PlayerPrefs.GetInt("TOTALUSEMOVEITEMCOUNT",-1);
            if (getTotalUseMoveItemCount == -1)
            {
                getTotalUseMoveItemCount = 0;
            }
            totalUseMoveItemCount = getTotalUseMoveItemCount;
            return totalUseMoveItemCount;
        }
        set
        {
            PlayerPrefs.SetInt("TOTALUSEMOVEITEMCOUNT", value);
            PlayerPrefs.Save();
            totalUseMoveItemCount = value;
        }
    }

    int selectInitialImageNum = 0;
    public int SelectInitialImageNum
    {
        get
        {
            // The first read of a missing key stores 0, so later reads find a stored value.
            int getSelectInitialImageNum = PlayerPrefs.GetInt("SELECTINITIALIMAGENUM", -1);
            if(getSelectInitialImageNum == -1)
            {
                PlayerPrefs.SetInt("SELECTINITIALIMAGENUM", 0);
                PlayerPrefs.Save();
                getSelectInitialImageNum = 0;
            }
            selectInitialImageNum = getSelectInitialImageNum;
            return selectInitialImageNum;
        }
        set
        {
            PlayerPrefs.SetInt("SELECTINITIALIMAGENUM", value);
            PlayerPrefs.Save();
            selectInitialImageNum = value;
        }
    }

    bool oKInitialImageCheck;
    public bool OKInitialImageCheck
    {
        get
        {
            // Same first-read seeding as SelectInitialImageNum; after that, 0 is false and any
            // other value is true.
            int getIntOKIntialImageCheck = PlayerPrefs.GetInt("OKINITIALIMAGECHECK", -1);
            if(getIntOKIntialImageCheck == -1)
            {
                PlayerPrefs.SetInt("OKINITIALIMAGECHECK", 0);
                PlayerPrefs.Save();
                getIntOKIntialImageCheck = 0;   // 0 : NO, 1 : Ok
            }
            if(getIntOKIntialImageCheck == 0)
            {
                oKInitialImageCheck = false;
            }
            else
            {
                oKInitialImageCheck = true;
            }
            return oKInitialImageCheck;
        }
        set
        {
            if (value == true)
            {
                PlayerPrefs.SetInt("OKINITIALIMAGECHECK", 1);
                PlayerPrefs.Save();
            }
            else
            {
                PlayerPrefs.SetInt("OKINITIALIMAGECHECK", 0);
                PlayerPrefs.Save();
            }
            oKInitialImageCheck = value;
        }
    }

    bool oKOpenChrismasEventImage;
    public bool OKOpenChrismasEventImage
    {
        get
        {
            // Same seeding pattern: a missing key is stored as 0 (false) on first read.
            int getIntOpenChrismasEventImageINSTALLATION = PlayerPrefs.GetInt("OKOPENCHRISMASEVENTIMAGE", -1);
            if (getIntOpenChrismasEventImageINSTALLATION == -1) // 처음에는 없는경우
            {
                PlayerPrefs.SetInt("OKOPENCHRISMASEVENTIMAGE", 0);
                PlayerPrefs.Save();
                getIntOpenChrismasEventImageINSTALLATION = 0;   // 0 : NO, 1 : Ok
            }
            if(getIntOpenChrismasEventImageINSTALLATION == 0)
            {
                oKOpenChrismasEventImage = false;
            }
            else
            {
                oKOpenChrismasEventImage = true;
            }
            return oKOpenChrismasEventImage;
        }
        set
        {
            if (value == true)
            {
                // 0 : NO, 1 : Ok
                PlayerPrefs.SetInt("OKOPENCHRISMASEVENTIMAGE", 1);
                PlayerPrefs.Save();
            }
            else
            {
                // 0 : NO, 1 : Ok
                PlayerPrefs.SetInt("OKOPENCHRISMASEVENTIMAGE", 0);
                PlayerPrefs.Save();
            }
            oKOpenChrismasEventImage = value;
        }
    }

    int currentPlayLevel;
    public int CurrentPlayLevel
    {
        get
        {
            // A missing key's -1 is reported as 0 but, unlike IsTrialCheck, is not written back.
            currentPlayLevel = PlayerPrefs.GetInt("CURRENTPLAYLEVEL",-1);
            if(currentPlayLevel == -1)
            {
                currentPlayLevel = 0;
            }
            return currentPlayLevel;
        }
        set
        {
            PlayerPrefs.SetInt("CURRENTPLAYLEVEL", value);
            PlayerPrefs.Save();
            currentPlayLevel = value;
        }
    }

    float slideMatchPrevVersion;
    public float SlideMatchPrevVersion
    {
        get
        {
            slideMatchPrevVersion = PlayerPrefs.GetFloat("SLIDEMATCHPREVVERSION", -1);
            // Assigning through the property rather than the field runs the setter, so a missing
            // key is stored as 1 and saved during this read.
            if (slideMatchPrevVersion == -1)
            {
                SlideMatchPrevVersion = 1f;
            }
            return slideMatchPrevVersion;
        }
        set
        {
            PlayerPrefs.SetFloat("SLIDEMATCHPREVVERSION", value);
            PlayerPrefs.Save();
            slideMatchPrevVersion = value;
        }
    }

    float slideMatchDataVersion;
    public float SlideMatchDataVersion
    {
        get
        {
            slideMatchDataVersion = PlayerPrefs.GetFloat("SLIDEMATCHDATAVERSION", -1);
            // Only the field is set to 1 here. Nothing is stored, so the key stays missing until
            // the setter runs.
            if (slideMatchDataVersion == -1)
            {
                slideMatchDataVersion = 1f;
            }
            return slideMatchDataVersion;
        }
        set
        {
            PlayerPrefs.SetFloat("SLIDEMATCHDATAVERSION", value);
            PlayerPrefs.Save();
            slideMatchDataVersion = value;
        }
    }

    /// <summary>
    /// Each level gets its own key by appending its number; level 3, for example, gives
    /// COMPLETESTAGE3. Any int makes a valid key name, including negatives.
    /// </summary>
    public void SetCompleteStage(int level, int value)
    {
        string completeStageStr = "COMPLETESTAGE" + level;
        PlayerPrefs.SetInt(completeStageStr, value);
        PlayerPrefs.Save();
        Debug.Log(string.Format("completeStageStr={0}, value = {1}", completeStageStr, value));
    }
    public void UnLockLevel(int level)
    {
        // Writes -2 for the level. Awake writes -1 for level 0 on first run, and GetCompleteStage
        // reports -3 for a level never written, so the three values stay distinct.
        SetCompleteStage(level, -2);
    }

    public int GetCompleteStage(int level)
    {
        string completeStageStr = "COMPLETESTAGE" + level;
        // -3 is returned when the level's key was never written.
        int completeValue = PlayerPrefs.GetInt(completeStageStr, -3);
        PlayerPrefs.Save();
        return completeValue;
    }
    /// <summary>
    /// Resets every subscription key to a not-subscribed state; Awake calls it on first run. Each
    /// date field gets a past day, so every stored date lies before today.
    /// </summary>
    public void InitSubscriptionItem()
    {
        SubscriptionItemOk = false;
        // ToShortDateString follows the current culture's format, so these strings only match
        // others made the same way under the same device settings.
        BuySubscriptionDate = System.DateTime.Today.AddDays(-1).ToShortDateString();
        // Expiry is set two days back and purchase one day back, so the stored expiry comes before
        // the stored purchase.
        SubscriptionExpiredDate = System.DateTime.Today.AddDays(-2).ToShortDateString();
        BuySubscriptionLocalDate = System.DateTime.Today.AddDays(-1).ToShortDateString();
        SubscriptionLocalExpiredDate = System.DateTime.Today.AddDays(-2).ToShortDateString();
        BuySubscriptionValue = 0;
        GiveSubscriptionDate = System.DateTime.Today.AddDays(-1).ToShortDateString();
        GiveSubscriptionItemCount = 0;
        IsExpired = false;
        IsTrialCheck = false;
    }

    public void TestSubScriptionItem()
    {
        // Moves only the give date back to yesterday and leaves every other subscription key as it
        // was.
        GiveSubscriptionDate = System.DateTime.Today.AddDays(-1).ToShortDateString();
    }

    /// <summary>
    /// Runs either first-run seeding or the reload branch. vItemList must be created before either
    /// one, since both write into it.
    /// </summary>
    private void Awake()
    {
        vItemList = new BuyItemList();
        vItemList.BuyList = new List<ShopItemData>();

        // IsFirstPlay must be checked before ISPLAYING is written on the next line, or the first
        // launch would look like a later one.
        if (IsFirstPlay())
        {
            PlayerPrefs.SetInt("ISPLAYING", 1); // list 다른값이 들어있으면 최초실행이 아니라고 판단함
            PlayerPrefs.Save();
            // Level 0 is the only level given a value on first run, and that value is -1.
            SetCompleteStage(0, -1);  // Unlock Level 0
            // Goes through the property setter, which saves; sEarnStar is 50.
            EarnStar = sEarnStar;

            CurrentBlockType = sCurrentBlockType;

            // The list starts with one owned item, ShopBlock0, and is stored as JSON right away so
            // later launches find a saved list to load.
            vItemList.BuyList.Add(CreateItemObject("ShopBlock0",true));
            vItemList.BuyBlockCount = vItemList.BuyList.Count;
            PlayerPrefs.SetString("BUYITEMLIST", JsonUtility.ToJson(vItemList));
            PlayerPrefs.Save();

            // A fixed starting reward date string, written directly rather than through
            // RewardDate.
            string rewardDate = "3/6/2018";
            PlayerPrefs.SetString("REWARDDATE", rewardDate);
            PlayerPrefs.Save();

            int rewardCount = 0;
            PlayerPrefs.SetInt("REWARDCOUNT", rewardCount);
            PlayerPrefs.Save();

            SoundOnOff = true;
            MusicOnOff = true;
            // TurnCount starts at 200 here; its getter would otherwise report 0 for a missing key.
            TurnCount = 200;
            TestMode = false;
            // TutorialViewCheck isn't persisted, so this 1 lasts only for the first session.
            TutorialViewCheck = 1;
            GameFingerAnimation1Ok = true;
            GameFingerAnimation2Ok = true;
            GameFingerAnimation3Ok = true;
            LevelFingerAnimationOk = true;
            ClearStageCount = 0;
            AllClearLevel = false;
            StageTutorialView = 1;
            OpenReview = 1;
            OpenViral = 1;
            TotalStarScoreCount = 0;
            // SwapBlockItemCount's setter doesn't save, but the saving setters that follow write
            // it to disk along with their own keys.
            SwapBlockItemCount = 8;
            OpenintroViewOk = true;
            OpenSwapInfoPopUpOpenCount = 8;
            // InitSubscriptionItem writes all the subscription keys, including IsExpired and
            // IsTrialCheck, so after first run their missing-key branches are not reached.
            InitSubscriptionItem();
            // The popup date is also set to yesterday, in the same culture-dependent short format.
            SubscriptionPopUpOpenDate = System.DateTime.Today.AddDays(-1).ToShortDateString();
            TotalUseMoveItemCount = 0;
            SelectInitialImageNum = 0;
            // Stored as true on first run, so afterwards the getter finds a stored 1 and returns
            // true.
            OKOpenChrismasEventImage = true;
            CurrentPlayLevel = 0;
            // Both version keys are stored as 1.01, so the getters' missing-key fallback to 1
            // applies only if the keys are removed later.
            SlideMatchPrevVersion = 1.01f;
            SlideMatchDataVersion = 1.01f;
        }
        else
        {
            // Later launches load the stored JSON into the list object created above.
            JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("BUYITEMLIST"), vItemList);
            // Reads the stored date and writes it straight back through the setter, which also
            // fills the rewardDate field.
            RewardDate = PlayerPrefs.GetString("REWARDDATE");
            // Pushes the saved sound flag into SoundManager, so SoundManager.Instance must be
            // available when this Awake runs.
            SoundManager.Instance.SoundOnOff = SoundOnOff;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// 이 메서드를 사용하려면, Awake에 한 번 꼭 호출해 줘야 합니다.(첫 실행을 체크를 위해)
    /// </summary>
    public bool IsFirstPlay()
    {
        // Key ISPLAYING 이 Cash에 없다면(최초실행)
        if (PlayerPrefs.HasKey("ISPLAYING"))
        {
            // The answer depends only on whether ISPLAYING exists. After DeleteAll it is true
            // again, but defaults are seeded again only when Awake next runs.
            return false;
        }
        return true;
    }
    /// <summary>
    /// 구매한 목록을 JSON으로 만들어서 json으로 저장한다.
    /// </summary>
    public void AddBuyItem(string name)
    {
        // block을 vItemList에 넣는다.
        vItemList.BuyList.Add(CreateItemObject(name, true));

        // Names aren't checked for duplicates: adding the same name twice stores two entries, and
        // CheckBuyItem still returns true for it. The whole list is serialized again and saved on
        // every add.
        vItemList.BuyBlockCount = vItemList.BuyList.Count;
        // vItemList를 JSON(Text 형식)으로 만들어 PlayerPrefs에 저장한다.
        PlayerPrefs.SetString("BUYITEMLIST", JsonUtility.ToJson(vItemList));
        PlayerPrefs.Save();
        Debug.Log("SaveBuyItem (BUYITEMLIST)= " + PlayerPrefs.GetString("BUYITEMLIST"));
    }
    /// <summary>
    /// 이름과 구매여부를 이용해서 아이템을 만들어 준다.
    /// </summary>
    public ShopItemData CreateItemObject(string name, bool isOwn)
    {
        // Builds a new entry; AddBuyItem passes true for isOwn.
        return new ShopItemData
        {
            name = name,
            isOwn = isOwn
        };
    }
    /// <summary>
    /// 구매 목록을 검사하여 참/거짓을 결정한다.
    /// </summary>
    public bool CheckBuyItem(string name)
    {
        // Linear scan that returns on the first name match. isOwn is not checked, so any entry
        // with the name counts as bought, and an empty list gives false.
        foreach (ShopItemData block in vItemList.BuyList)
        {
            if (block.name == name)
                return true;
        }
        return false;
    }
    /// <summary>
    /// List에 들어 있는 BuyList를 읽어 온다.
    /// </summary>
    public void LoadBuyItem()
    {
        // PlayerPrefs에 저장되어 있는 BUYITEMLIST 스트링을 읽어온다.
        JsonUtility.FromJsonOverwrite(PlayerPrefs.GetString("BUYITEMLIST"), vItemList);

        // BUYITEMLIST 확인용
        foreach (ShopItemData block in vItemList.BuyList)
        {
            Debug.Log(block.name);
        }
    }

    public void DeleteAll()
    {
        // Clears every PlayerPrefs key, including ISPLAYING and BUYITEMLIST, but vItemList in
        // memory keeps its entries until something loads it again.
        PlayerPrefs.DeleteAll();
    }
}
