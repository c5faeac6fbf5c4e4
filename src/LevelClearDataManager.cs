/*
 * Collects the LevelNavCell components under a content object and creates one LevelClearData per
 * cell, copying that cell's level number and stage total. GetLevelCells must be called from
 * elsewhere, since Awake, Start and Update are empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelClearDataManager : MonoBehaviour
{
    [SerializeField]
    GameObject sLevelViewContent;

    [SerializeField]
    int LevelCount;
    [SerializeField]
    LevelClearData[] saveData;

    List<LevelNavCell> LevelCells = new List<LevelNavCell>();


    // Use this for initialization
    void Awake()
    {
      

    }

    // Use this for initialization
    void Start()
    {
    
        

    }

    //레벨 스테이지 레벨네비 셀에 넣어주기
    public void GetLevelCells()
    {

        // AddRange appends, so each call adds the found cells to LevelCells again.
        LevelCells.AddRange(sLevelViewContent.GetComponentsInChildren<LevelNavCell>());
       
        saveData = new LevelClearData[LevelCount];

        int i = 0;
        foreach (LevelNavCell levelNav in LevelCells)
        {
          
            // The new objects get only their level number and stage count; their lists stay empty
            // until InitValue or LoadClearData runs.
            saveData[i] = new LevelClearData();
            saveData[i].LevelNum = levelNav.LevelNum;
            saveData[i].StageCount = levelNav.TotalStage;
            i++;
        }

        

    }

    // Update is called once per frame
    void Update()
    {

    }
}
