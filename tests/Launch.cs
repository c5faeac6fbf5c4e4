using System;
using System.Globalization;
using System.IO;
using Kochava;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game on a fresh PlayerPrefs file, the stand-ins at their defaults; it ends
/// with Application.Quit.
/// </summary>
public abstract class Launch : IDisposable
{
    readonly string prefsFile = Path.GetTempFileName();
    protected GameScene scene;

    protected Launch()
    {
        PlayerPrefs.FilePath = prefsFile;
        GameScene.LoadResources();
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("en-US");
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Advertisement.videoReady = true;
        Advertisement.viewerResult = ShowResult.Finished;
        StandInStore.answersPaid = false;
        Tracker.lastEventName = null;
        Megacool.Instance.stopRecordingAsked = false;
    }

    protected static GameDataPlayControl Data => Singleton<GameDataPlayControl>.Instance;

    protected GameScene Load() => scene = GameScene.Load();

    // Ends this launch; the next one reads the saved file again.
    protected void Relaunch()
    {
        Application.Quit();
        PlayerPrefs.FilePath = prefsFile;
    }

    protected string TextOf(string name) => scene[name].GetComponent<Text>().text;

    protected string LastSound => SoundManager.Instance.GetComponent<AudioSource>().lastOneShot?.name;

    public void Dispose()
    {
        Application.Quit();
        File.Delete(prefsFile);
    }
}
