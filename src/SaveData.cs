/*
 * Declares two serializable classes: PlayData holds four integer progress fields, and SaveData
 * holds none.
 */
using System.CodeDom.Compiler;
using UnityEngine;


[System.Serializable]
class PlayData
{
    // 게임 진행 정보
    public int TotalStage;
    public int CompleteStage;

    public int EarnStar;
    public int CurrentBlockType;
}

[System.Serializable]
class SaveData
{
}
