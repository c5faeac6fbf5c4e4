using UnityEngine;
using System;

/// <summary>
/// The daily reward window: the daily moves, or the larger reward after a watched video.
/// </summary>
public class RewardView : MonoBehaviour
{
    [SerializeField]
    GameObject sGameMain;
    [SerializeField]
    int sDailyRewardAmount = 25;
    [SerializeField]
    int sAdDailyRewardAmount = 50;

    // 일일 보상
    public void DailyReward1()
    {
        GiveDailyReward(sDailyRewardAmount);
    }

    // 광고 시청 후 일일 보상
    public void DailyReward2()
    {
        GiveDailyReward(sAdDailyRewardAmount);
    }

    void GiveDailyReward(int amount)
    {
        Singleton<GameDataPlayControl>.Instance.TurnCount += amount;
        Singleton<GameDataPlayControl>.Instance.RewardDate = DateTime.Today.ToShortDateString();
        sGameMain.GetComponent<GameMain>().ChangeTurnCountTextValue(Singleton<GameDataPlayControl>.Instance.TurnCount);
        gameObject.SetActive(false);
    }
}
