using UnityEngine;

public class GameBoardTutorial : MonoBehaviour
{
    [SerializeField]
    GameObject sTutorialArrow = null;

    [SerializeField]
    GameObject sGameMain = null;

    [SerializeField]
    GameObject sFingerEffect1 = null;

    [SerializeField]
    GameObject sFingerEffect2 = null;

    // ShowTutorial can run before Start when the object starts inactive.
    bool tutorialShown = false;

    // Start is called before the first frame update
    void Start()
    {
        // Animator stays off until ShowTutorial turns it on, so the tutorial animation cannot play
        // before it is requested; one requested before Start stays on.
        gameObject.GetComponent<Animator>().enabled = tutorialShown;

        ShowTutorialArrowImage1(false);
        ShowTutorialArrowImage2(false);
    }

    public void ShowTutorialArrowImage1(bool onoff)
    {
        // Find looks only at direct children by name; renaming ArrowImage1 breaks this with a null
        // reference.
        sTutorialArrow.transform.Find("ArrowImage1").gameObject.SetActive(onoff);
    }

    public void ShowTutorialArrowImage2(bool onoff)
    {
        sTutorialArrow.transform.Find("ArrowImage2").gameObject.SetActive(onoff);
    }

    public void ShowTutorial()
    {
        tutorialShown = true;
        gameObject.GetComponent<Animator>().enabled = true;
        // Animator is enabled before activation so it runs from the first active frame.
        gameObject.SetActive(true);

        ShowTutorialArrowImage1(false);
        ShowTutorialArrowImage2(false);
    }

    public void ShowTutorialArrow()
    {
        // Only level 0, stages 0 and 1 get hints; any other stage leaves arrows and finger effects
        // unchanged.
        if (sGameMain.GetComponent<PlayMain>().CurrentLevel == 0 &&
            sGameMain.GetComponent<PlayMain>().CurrentStage == 0)
        {
            ShowTutorialArrowImage1(true);
            // Finger effects are never turned off here, so they stay visible until hidden
            // elsewhere.
            sFingerEffect1.SetActive(true);
        }

        else if (sGameMain.GetComponent<PlayMain>().CurrentLevel == 0 &&
            sGameMain.GetComponent<PlayMain>().CurrentStage == 1)
        {
            ShowTutorialArrowImage2(true);
            sFingerEffect2.SetActive(true);
        }
    }

        // Update is called once per frame
        void Update()
    {
        
    }
}
