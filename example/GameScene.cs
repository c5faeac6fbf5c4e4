/*
 * Builds the game's scene in memory for the example run. Load registers the Resources first, then
 * creates a root object that is made inactive at once. Every object Build hangs under that root,
 * and every component it adds, stays asleep while Fill sets the serialized fields. Awake, OnEnable
 * and Start run only when Load activates the root, so each component already has its fields. Add
 * and Add<T> record objects by name and components in adding order, which the indexer, Get and
 * Find then search.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CompleteProject;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene as Unity loads it: each object the scripts reference, their serialized fields
/// filled while the scene is inactive, then the scene activated so Awake, OnEnable and Start run.
/// </summary>
public class GameScene
{
    /// <summary>
    /// Parent of every object that Add creates without an explicit parent; its active state gates
    /// the whole scene.
    /// </summary>
    readonly GameObject root = new GameObject("Scene");
    /// <summary>
    /// Holds only the components added through Add&lt;T&gt;, in adding order. Get and Find search
    /// this list, so a component that a RequireComponent attribute brings in is not here.
    /// </summary>
    readonly List<Component> components = new List<Component>();
    /// <summary>
    /// Keyed by object name; a later object with the same name replaces the earlier one here.
    /// </summary>
    readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

    GameScene()
    {
        // Deactivated before anything is added, so components added during Build are not woken and
        // their fields can be filled first.
        root.SetActive(false);
    }

    /// <summary>
    /// An unknown name throws KeyNotFoundException from the dictionary.
    /// </summary>
    public GameObject this[string name] => objects[name];

    /// <summary>
    /// Gives the first component of type T or a subclass, in adding order; with none, Find gives
    /// null and the cast keeps it null.
    /// </summary>
    public T Get<T>() where T : Component => (T)components.Find(component => component is T);

    /// <summary>
    /// Matches the exact runtime type name only, with no namespace and no base classes; the first
    /// match in adding order wins, else null.
    /// </summary>
    public Component Find(string typeName) => components.Find(component => component.GetType().Name == typeName);

    public static GameScene Load()
    {
        // Resources come first, so any Resources.Load made while the scene wakes finds them.
        LoadResources();
        var scene = new GameScene();
        scene.Build();
        // Activating the root runs Awake and OnEnable on the components of every active object,
        // then Start on each enabled one; objects added with active: false stay asleep.
        scene.root.SetActive(true);
        return scene;
    }

    /// <summary>
    /// The build's Resources: the files of src/Resources as text assets, and the SoundManager
    /// prefab with blank clips (Effect0 to Effect14 and the three tunes).
    /// </summary>
    public static void LoadResources()
    {
        // Already registered by an earlier call, so nothing is added twice.
        if (Resources.Load("Manager/SoundManager") != null)
            return;
        string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
        // The key is the path relative to the folder, without its extension and with forward
        // slashes: Lang\MultiLang.json becomes Lang/MultiLang.
        foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            Resources.Add(Path.ChangeExtension(Path.GetRelativePath(folder, file), null).Replace('\\', '/'), new TextAsset(File.ReadAllText(file)));

        var effects = new AudioClip[15];
        for (int i = 0; i < effects.Length; i++)
            effects[i] = new AudioClip { name = "Effect" + i };
        var prefab = new GameObject("SoundManager");
        // Kept inactive so that the prefab's SoundManager never wakes, and so that
        // FindObjectOfType, which skips inactive objects, never returns it.
        prefab.SetActive(false);
        prefab.AddComponent<SoundManager>()
            .Fill("Effect_Sound", effects)
            .Fill("sIntroBackgroundMusic", new AudioClip { name = "IntroMusic" })
            .Fill("sInGameBackgroundMusic", new AudioClip { name = "InGameMusic" })
            .Fill("sGameEndingBackgroundMusic", new AudioClip { name = "EndingMusic" });
        Resources.Add("Manager/SoundManager", prefab);
    }

    GameObject Add(string name, GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name);
        // Parented before SetActive, so under the inactive root the new object cannot wake
        // anything, whatever active is.
        gameObject.transform.SetParent((parent ?? root).transform);
        gameObject.SetActive(active);
        objects[name] = gameObject;
        return gameObject;
    }

    T Add<T>(GameObject gameObject) where T : Component
    {
        // AddComponent wakes a component at once only on an object active in its hierarchy; during
        // Build the inactive root prevents that.
        T component = gameObject.AddComponent<T>();
        components.Add(component);
        return component;
    }

    /// <summary>
    /// Creates a child object whose Text component is also recorded for Get and Find.
    /// </summary>
    Text AddText(string name, GameObject parent = null) => Add<Text>(Add(name, parent));

    /// <summary>
    /// Blank sprites carrying only their names, one per argument, in the same order.
    /// </summary>
    static Sprite[] Sprites(params string[] names) => Array.ConvertAll(names, name => new Sprite { name = name });

    void Build()
    {
        // 메인 오브젝트: GameMain, PlayMain, KochavaManager
        GameObject gameMain = Add("GameMain");
        // These three buttons are shared: PlayMain and StageComplete are both filled with the same
        // objects.
        GameObject replayButton = Add("GameViewReplayButton", gameMain);
        GameObject shopButton = Add("GameViewShopButton", gameMain);
        GameObject homeButton = Add("GameViewHomeButton", gameMain);
        GameObject successWindow = Add("SuccessWindow", active: false);
        // GameMain and PlayMain sit on the same object, so gameMain.GetComponent<GameMain>() in
        // Purchaser and RewardView reaches the text set here.
        Add<GameMain>(gameMain).Fill("sTurnCountText", AddText("TurnCountText", gameMain));
        PlayMain playMain = Add<PlayMain>(gameMain).Fill("sSuccessWindow", successWindow)
            .Fill("sGameViewReplayButton", replayButton).Fill("sGameViewShopButton", shopButton).Fill("sGameViewHomeButton", homeButton);
        Add<KochavaManager>(gameMain);

        // A window added inactive keeps its components asleep after Load until something activates
        // it.
        GameObject rewardPopUp = Add("AdRewardInfoPopUp", active: false);
        GameObject moveReward = Add("MoveReward", rewardPopUp);
        Add<AdRewardPopUp>(rewardPopUp).Fill("sMoveReward", moveReward)
            .Fill("sMoveRewardCountText", AddText("MoveRewardCountText", moveReward)).Fill("sStarReward", Add("StarReward", rewardPopUp));

        GameObject dailyRewardWindow = Add("DailyRewardWindow", active: false);
        Add<RewardView>(dailyRewardWindow).Fill("sGameMain", gameMain);

        // 초기화 오브젝트: 광고, 결제
        GameObject initMain = Add("InitMain");
        Add<UnityAdMgr>(initMain).Fill("sDailyRewardWindow", dailyRewardWindow).Fill("sGameMain", gameMain)
            .Fill("sBlockShopViewStarCount", AddText("BlockShopViewStarCount")).Fill("sAdRewardInfoPopUp", rewardPopUp);
        Add<Purchaser>(initMain).Fill("sGameMain", gameMain);
        Add<AdRule>(initMain).Fill("sInterstitialAdSteps", new[] { 3, 4, 5 });

        // 아이템 샵, 구독 팝업
        GameObject subscriptionPopUp = Add("SubscriptionPopUp", active: false);
        Add<SubscriptionInfoScript>(subscriptionPopUp).Fill("sInfoText", AddText("SubscriptionPopUpInfoText", subscriptionPopUp));
        GameObject buyItemWindow = Add("BuyItemWindow", active: false);
        Add("NotInternetConnectImage", buyItemWindow, active: false);
        GameObject subscriptionButton = Add("OpenSubscriptionPopUpButton", buyItemWindow);
        Add<Image>(subscriptionButton);
        Add<Button>(subscriptionButton);
        Add<BuyItem>(buyItemWindow).Fill("sInitMain", initMain).Fill("sSubscriptionPopUp", subscriptionPopUp)
            .Fill("sOpenSubscriptionPopUpButton", subscriptionButton).Fill("sSubscriptionInfoText", AddText("SubscriptionInfoText", buyItemWindow))
            .Fill("sFrontBackgroud", Add("FrontBackground", active: false)).Fill("sSubscriptionButtonImages", Sprites("SubscriptionButtonOn", "SubscriptionButtonOff"))
            .Fill("sGameMain", gameMain).Fill("sAdRewardInfoPopUp", rewardPopUp);

        // 스테이지 완료, 성공 창
        GameObject stageCompletePanel = Add("StageCompletePanel", active: false);
        Add<StageComplete>(Add("StageComplete", stageCompletePanel)).Fill("sPlayMain", playMain).Fill("sSuccessWindow", successWindow)
            .Fill("sGameViewReplayButton", replayButton).Fill("sGameViewShopButton", shopButton).Fill("sGameViewHomeButton", homeButton);
        Add<Animator>(successWindow);
        Add<SuccessPopUP>(successWindow).Fill("sReward_Count", AddText("RewardCount", successWindow).gameObject).Fill("sSuccessWindow", successWindow);
        // MegaCoolMgr gets its own active object under the root, so it wakes with the scene while
        // the inactive success window holding SuccessEffect does not.
        Add<SuccessEffect>(successWindow).Fill("sSuccessEffect", Add("FireWorkEffect", successWindow, active: false))
            .Fill("sMegaCoolMgr", Add<MegaCoolMgr>(Add("MegaCoolMgr")));

        // 배경, 캔버스, 이벤트
        GameObject background = Add("BackgroundView");
        Add<Image>(background);
        Add<BackgroundView>(background).Fill("sTotalLevelCount", 3).Fill("sEndingImages", Sprites("Ending0", "Ending1", "Ending2"));
        GameObject canvas = Add("Canvas");
        Add<CanvasScaler>(canvas);
        Add<CanvasScaleFix>(canvas);
        Add<GameDateEventManager>(Add("DateEvent")).Fill("sEndYear", 2018).Fill("sEndMonth", 12).Fill("sEndDay", 31);

        // 레벨 리스트
        GameObject levelViewContent = Add("LevelViewContent");
        // One cell per level: LevelNavCell0 to LevelNavCell2 get LevelNum 0, 1 and 2 and
        // TotalStage 3, 4 and 5, and LevelCount below becomes 3.
        int[] totalStages = { 3, 4, 5 };
        for (int i = 0; i < totalStages.Length; i++)
            Add<LevelNavCell>(Add("LevelNavCell" + i, levelViewContent)).Fill("LevelNum", i).Fill("TotalStage", totalStages[i]);
        GameObject levelView = Add("LevelView");
        Add<ClearMoveDataControl>(levelView).Fill("sLevelViewContent", levelViewContent);
        Add<LevelClearDataManager>(levelView).Fill("sLevelViewContent", levelViewContent).Fill("LevelCount", totalStages.Length);

        // 튜토리얼, 디버그 패널
        GameObject tutorialArrow = Add("TutorialArrow");
        Add("ArrowImage1", tutorialArrow);
        Add("ArrowImage2", tutorialArrow);
        GameObject tutorial = Add("GameBoardTutorial");
        Add<Animator>(tutorial);
        Add<GameBoardTutorial>(tutorial).Fill("sTutorialArrow", tutorialArrow).Fill("sGameMain", gameMain)
            .Fill("sFingerEffect1", Add("FingerEffect1", active: false)).Fill("sFingerEffect2", Add("FingerEffect2", active: false));
        Add<StageTutorialView>(Add("StageTutorialView", active: false));
        Add<GamePlayDataTest>(Add("DebugPanel"));
    }
}
