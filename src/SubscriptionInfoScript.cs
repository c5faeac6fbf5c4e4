using UnityEngine;

using UnityEngine.UI;

public class SubscriptionInfoScript : MonoBehaviour
{
    [SerializeField]
    Text sInfoText;

	// Use this for initialization
	void Start()
	{

	}

    /// <summary>
    /// Replaces the whole info text with str.
    /// </summary>
    public void SetStringInfoText(string str)
    {
        sInfoText.text = str;
    }

	// Update is called once per frame
	void Update()
	{

	}
}
