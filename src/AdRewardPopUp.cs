using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tells the player what a reward gave: the move reward with its count, or the star reward.
/// </summary>
public class AdRewardPopUp : MonoBehaviour
{
    [SerializeField]
    GameObject sMoveReward;
    [SerializeField]
    Text sMoveRewardCountText;
    [SerializeField]
    GameObject sStarReward;

    // 무브 보상 팝업
    public void RewardAdMovePopUp(int moveCount)
    {
        sMoveRewardCountText.text = moveCount.ToString();
        sMoveReward.SetActive(true);
        sStarReward.SetActive(false);
        gameObject.SetActive(true);
    }

    // 별 보상 팝업
    public void RewardAdStarPopUp()
    {
        sMoveReward.SetActive(false);
        sStarReward.SetActive(true);
        gameObject.SetActive(true);
    }
}
