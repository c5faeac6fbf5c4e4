using UnityEngine;

public class MegaCoolMgr : MonoBehaviour
{
    // 게임 플레이 녹화 중지 (Megacool)
    public void MegaCoolStopRecording()
    {
        Megacool.Instance.StopRecording();
    }
}
