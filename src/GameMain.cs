/*
 * Writes a move count, given by the caller, into the scene's turn count text.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMain : MonoBehaviour
{
    [SerializeField]
    Text sTurnCountText;

    // 무브 카운트 표시
    public void ChangeTurnCountTextValue(int turnCount)
    {
        sTurnCountText.text = turnCount.ToString();
    }
}
