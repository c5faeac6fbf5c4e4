using UnityEngine;
using UnityEngine.UI;



public class SuccessPopUP : MonoBehaviour
{

    [SerializeField]
    GameObject sReward_Count;

    [SerializeField]
    GameObject sSuccessWindow;

    int  rewardStarCount;

    
    
    
    /// <summary>
    /// Stars earned by this clear: decides on the reward-star animation and selects which
    /// reward-star sound PlayRewardStarEffectSound plays.
    /// </summary>
    public int RewardStarCount
    {
        get
        {
            return rewardStarCount;
        }

        set
        {
            rewardStarCount = value;
        }
    }

    // Use this for initialization
    void Start()
    {
     
    }

    //팝업창 ani가 끝나고 나서 보상 별 애니메이션이 작동함( 애니매이션 이벤트로 설정) 
    public void Clear_PopUp_Ani_New_End()
    {

        if (RewardStarCount > 0)
        {
            this.gameObject.GetComponent<Animator>().SetTrigger("ShowRewardStar");
        }
        else
            this.gameObject.GetComponent<Animator>().SetTrigger("SuccessPopUpIdle");

    }

    public void Play_ShowRewardStar()
    {
        this.gameObject.GetComponent<Animator>().SetTrigger("ShowRewardStar");
    }

    public void FramAnimEnd()
    {
    }



    public void StopAnim()
    {

        this.gameObject.GetComponent<Animator>().SetTrigger("Exit");
       
    }

    public void AddRewardStarCount()
    {
 
        // Shows the total EarnStar from the play data, not this clear's star count.
        int stageClearNum = Singleton<GameDataPlayControl>.Instance.EarnStar;
 
        sReward_Count.GetComponent<Text>().text = stageClearNum.ToString();

    }

    public void PlayRewardStarEffectSound()
    {
        // Counts other than 1 to 3 play nothing.
        switch ( RewardStarCount  )
        {
            case 1:
                SoundManager.Instance.Play_RewardStar_Effect_Sound(1);
                break;
            case 2:
                SoundManager.Instance.Play_RewardStar_Effect_Sound(2);
                break;
            case 3:
                SoundManager.Instance.Play_RewardStar_Effect_Sound(3);
                break;


        }
    }


        // Update is called once per frame
        void Update()
    {


    }
}
