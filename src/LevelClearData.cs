/*
 * Holds one level's per-stage values as a list of ints and persists it in PlayerPrefs as a
 * colon-joined string whose key is built from the level number. LevelNum must be set before saving
 * or loading, because it forms the key. InitValue or LoadClearData must fill the list before
 * GetClearValue or SetClearValue index into it. Both of those methods append, so calling both
 * stacks their entries.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

public class LevelClearData
{
   

    int levelNum;
    int stageCount;

    
    List<int> ClearData = new List<int>();

    public LevelClearData()
    {

    }
    public int LevelNum
    {
        get
        {
            return levelNum;
        }

        set
        {
            levelNum = value;
        }
    }

    public int StageCount
    {
        get
        {
            return stageCount;
        }

        set
        {
            stageCount = value;
        }
    }



    //  클리어된 레벨 스테이지 데이터 저장
    public void SaveClearData()
    {
        string saveParam = string.Empty;
        string saveKey = string.Format("LEVEL{0}CLEARDATA", levelNum);
        foreach (var param in ClearData)
        {

            saveParam += string.Format("{0}:", param);
        }
        // Drops the trailing colon. For example, values 3, 0 and 5 for level 2 are stored as
        // "3:0:5" under LEVEL2CLEARDATA, and an empty list stores an empty string.
        if (saveParam.Length > 0)
            saveParam = saveParam.Substring(0, saveParam.Length - 1);


        PlayerPrefs.SetString(saveKey, saveParam);        
    }
    // PLAYER PREF에서 내 레벨  스테이지 데이터 갖고 오기 
    public void LoadClearData()
    {

        string levelStageLoad = string.Format("LEVEL{0}CLEARDATA", levelNum);
       
        string loadParam = PlayerPrefs.GetString(levelStageLoad);
        string[] tmpParam = loadParam.Split(':');
       
        foreach (var param in tmpParam)
        {                                       
            // An absent key reads as an empty string, which splits into one empty piece; skipping
            // it keeps int.Parse from throwing.
            if (string.IsNullOrEmpty(param))
                continue;
            ClearData.Add(int.Parse(param));
        }
       


    }

    //  각 레벨 스테이지 클리어 갯수 갖고 오기 
    public int GetClearValue( int stageNum )
    {
        return ClearData[stageNum];
    }
    //세팅 레벨 클리어 스테이지 값  (클리어시 플레이데이터 코드에서 호출)
    public void SetClearValue(int stageNum, int turnCount)
    {
        ClearData[stageNum] = turnCount;
    }
   //  해당 레벨 리스트 만들어주기  
    public void InitValue()
    {
        for (int i = 0; i < stageCount; i++)
        {
            ClearData.Add(0);
        }
    }

}
