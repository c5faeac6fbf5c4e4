/*
 * Relay for the stage-complete view, driven by its callers. It forwards requests to PlayMain to
 * show the success window or to toggle the game-view buttons, and it plays the completion sound
 * through SoundManager.
 */
using UnityEngine;

public class StageComplete : MonoBehaviour
{
    [SerializeField]
    PlayMain sPlayMain;
    [SerializeField]
    GameObject sSuccessWindow;
   
    [SerializeField]
    GameObject sGameViewReplayButton;
    [SerializeField]
    GameObject sGameViewShopButton;
    [SerializeField]
    GameObject sGameViewHomeButton;

  
    // Use this for initialization
    void Start()
    {
       
    }

    public void SucessWindowOpen()
    {
        sPlayMain.ShowSuccessWindow();
        // Hides the parent object after asking PlayMain for the success window, so the complete
        // view goes away once the window is shown.
        this.gameObject.transform.parent.gameObject.SetActive(false);

    }

    public void PlaySound()
    {
        SoundManager.Instance.Play_Stage_Complete_Effect_Sound();
    }

    public void GameViewButtonOff()
    {
        sPlayMain.GameViewButtonOnOff(false);
    }


    public void GameViewButtonOn()
    {
        sPlayMain.GameViewButtonOnOff(true);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
