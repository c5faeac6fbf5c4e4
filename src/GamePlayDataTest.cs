/*
 * Test hooks that wipe all saved data, or add a numbered item and reload the bought list.
 */
using UnityEngine;

public class GamePlayDataTest : MonoBehaviour
{
    int count = 2;
	// Use this for initialization
	void Start ()
    {
		
	}

    public void DeleteAll()
    {
        Debug.Log("DeleteAll");
        Singleton<GameDataPlayControl>.Instance.DeleteAll();
    }

    public void AppendItem()
    {
        Debug.Log("AppendItem");
        // Names run block2, block3 and so on, since count increments after use.
        Singleton<GameDataPlayControl>.Instance.AddBuyItem("block"+count++);
        Singleton<GameDataPlayControl>.Instance.LoadBuyItem();
    }

    // Update is called once per frame
    void Update () {
		
	}
}
