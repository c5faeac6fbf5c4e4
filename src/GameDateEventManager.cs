using UnityEngine;
using System;

public class GameDateEventManager : MonoBehaviour
{
    [SerializeField] int sEndYear;
    [SerializeField] int sEndMonth;
    [SerializeField] int sEndDay;

    DateTime sEndDate;
    // Use this for initialization

    void Awake()
    {
        // Built in Awake from the inspector fields. Values left at 0 or out of range make the
        // DateTime constructor throw.
        sEndDate = new DateTime(sEndYear, sEndMonth, sEndDay);
    }
    void Start ()
    {
        // Today has no time part, so the object stays active through the whole end day and is
        // hidden from the next day.
        if(DateTime.Today > sEndDate)
        {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
