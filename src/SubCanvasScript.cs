using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Keeps inspector references to the feedback message and the level clear ending view.
/// </summary>
public class SubCanvasScript : MonoBehaviour
{
     [SerializeField]
     GameObject sFeedBackMessage;
    [SerializeField]
    GameObject sLevelClearEndingView;

    // Use this for initialization
    void Start()
	{
      
    }

	// Update is called once per frame
	void Update()
	{

    }


}
