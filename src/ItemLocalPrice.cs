using UnityEngine;
using UnityEngine.UI;

public class ItemLocalPrice : MonoBehaviour
{
    /// <summary>
    /// Store product identifier for this item, assigned in the Inspector.
    /// </summary>
    [SerializeField]
    private string sMarketID = null;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
