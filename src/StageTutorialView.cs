using UnityEngine;

public class StageTutorialView : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Only ever shows the view; nothing here hides it again.
    /// </summary>
    public void StageTutorialViewButtonOnClick()
    {
        this.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }

}
