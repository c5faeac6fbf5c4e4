/*
 * Keeps the level and stage being played, which the properties only store and return. It also
 * shows the success window, and turns the game view's replay, shop and home buttons on and off all
 * together. Nothing here hides the success window again.
 */
using UnityEngine;

public class PlayMain : MonoBehaviour
{
    [SerializeField]
    GameObject sSuccessWindow;

    [SerializeField]
    GameObject sGameViewReplayButton;
    [SerializeField]
    GameObject sGameViewShopButton;
    [SerializeField]
    GameObject sGameViewHomeButton;

    // 플레이 중인 레벨, 스테이지
    int currentLevel;
    public int CurrentLevel
    {
        get
        {
            return currentLevel;
        }

        set
        {
            currentLevel = value;
        }
    }

    int currentStage;
    public int CurrentStage
    {
        get
        {
            return currentStage;
        }

        set
        {
            currentStage = value;
        }
    }

    public void ShowSuccessWindow()
    {
        sSuccessWindow.SetActive(true);
    }

    // 게임 화면 버튼 (리플레이, 샵, 홈) 온/오프
    public void GameViewButtonOnOff(bool onoff)
    {
        sGameViewReplayButton.SetActive(onoff);
        sGameViewShopButton.SetActive(onoff);
        sGameViewHomeButton.SetActive(onoff);
    }
}
