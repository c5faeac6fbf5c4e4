using UnityEngine;

/// <summary>
/// A cell of the level list; LevelNum and TotalStage are set in the scene.
/// </summary>
public class LevelNavCell : MonoBehaviour
{
    public int LevelNum;
    public int TotalStage;  // 레벨의 스테이지 갯수
}
