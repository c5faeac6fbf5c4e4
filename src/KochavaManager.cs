using UnityEngine;

public class KochavaManager : MonoBehaviour
{
    // 광고 클릭 이벤트 전송 (Kochava)
    public void AdClick(string eventName)
    {
        Kochava.Tracker.SendEvent(eventName, string.Empty);
    }
}
