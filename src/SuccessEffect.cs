using UnityEngine;

public class SuccessEffect : MonoBehaviour
{


    [SerializeField]
    GameObject  sSuccessEffect;
  
    [SerializeField]
    MegaCoolMgr sMegaCoolMgr;
   
    // Use this for initialization
    void Start()
    {

    }

    public void StopMegaCoolRecording()
    {

        sMegaCoolMgr.MegaCoolStopRecording();
    }

    //  별 anim 끝나고 Dust Effect Play 
    public void StarAnimationEnd()
    {
        StopMegaCoolRecording();
        sSuccessEffect.SetActive(true);
        SoundManager.Instance.Play_FireWork_Effect_Sound();
    }

    // Update is called once per frame
    void Update()
    {

    }

   

}
