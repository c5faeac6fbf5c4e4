using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test loads the scene through Launch and reads the outcome from scene objects, Data,
/// LastSound and the tracker.
/// </summary>
public class SceneTests : Launch
{
    [Fact]
    public void StarRatingByMovesOverTheBest()
    {
        // Three stars only when the moves equal the best, here 10 of 10.
        Assert.Equal(3, StarScoreRule.Calculate(10, 10));
        // One to four moves over the best give two stars: 11 and 14 against 10.
        Assert.Equal(2, StarScoreRule.Calculate(10, 11));
        // Five over, 15 against 10, is the first count down to one star.
        Assert.Equal(2, StarScoreRule.Calculate(10, 14));
        Assert.Equal(1, StarScoreRule.Calculate(10, 15));
    }

    [Fact]
    public void InterstitialAdComesOnTheLevelsStep()
    {
        AdRule rule = Load().Get<AdRule>();
        // With a count given, level 0 allows 2 but not 3, while level 9 allows 4.
        Assert.True(rule.RequestInterstialAdOK(0, 2));
        Assert.False(rule.RequestInterstialAdOK(0, 3));
        Assert.True(rule.RequestInterstialAdOK(9, 4));

        // Without a count each call advances a step: at level 0 the third call answers true and
        // the fourth starts over.
        Assert.Equal(new[] { false, false, true, false }, new[] { rule.RequestInterstialAdOK(0), rule.RequestInterstialAdOK(0), rule.RequestInterstialAdOK(0), rule.RequestInterstialAdOK(0) });
        Assert.False(rule.RequestInterstialAdOK(9));
        // At level 9 only the fifth call in this run, counting the one above, answers true.
        Assert.Equal(new[] { false, false, false, true }, new[] { rule.RequestInterstialAdOK(9), rule.RequestInterstialAdOK(9), rule.RequestInterstialAdOK(9), rule.RequestInterstialAdOK(9) });
    }

    [Fact]
    public void SoundPlaysTheClipByIndexOnlyWhileOn()
    {
        SoundManager sound = SoundManager.Instance;
        AudioSource audio = sound.GetComponent<AudioSource>();
        sound.Play_Stage_Complete_Effect_Sound();
        Assert.Equal("Effect14", LastSound);
        sound.Play_RewardStar_Effect_Sound(2);
        Assert.Equal("Effect12", LastSound);
        // After index 4, LastSound still reads Effect12 from index 2.
        sound.Play_RewardStar_Effect_Sound(4);
        Assert.Equal("Effect12", LastSound);

        sound.Play_InGameBackgorund_Music();
        Assert.True(audio.isPlaying && audio.loop);
        Assert.Equal("InGameMusic", audio.clip.name);
        sound.Stop_BackgroundMusic();
        Assert.False(audio.isPlaying);
        sound.Play_EndingBackgorund_Music();
        // Turning music off stops what is playing and saves the choice to Data.MusicOnOff.
        sound.MusicOnOff = false;
        Assert.False(audio.isPlaying || Data.MusicOnOff);
        // While off, a new music request does not start playback.
        sound.Play_IntroBackgorund_Music();
        Assert.False(audio.isPlaying);

        // With sound off the effect leaves LastSound unchanged, and the choice is saved.
        sound.SoundOnOff = false;
        sound.Play_FireWork_Effect_Sound();
        Assert.Equal("Effect12", LastSound);
        Assert.False(Data.SoundOnOff);
    }

    [Fact]
    public void ScreenSetUpFollowsTheSavedPictureTheRatioAndTheDate()
    {
        // A 1536x2048 screen, ratio 0.75, gives a height match of 1.
        Screen.SetResolution(1536, 2048, true);
        Load();
        GameObject background = scene["BackgroundView"];
        Assert.Equal("Ending0", background.GetComponent<Image>().sprite.name);
        Assert.Equal(1f, scene.Get<CanvasScaler>().matchWidthOrHeight);
        Assert.False(scene["DateEvent"].activeSelf);

        Data.SelectInitialImageNum = 1;
        // Toggling the object re-runs its enable step, which reads SelectInitialImageNum again.
        background.SetActive(false);
        background.SetActive(true);
        Assert.Equal("Ending1", background.GetComponent<Image>().sprite.name);

        Data.SelectInitialImageNum = 2;
        // The entry at the selected index 2 is null, so the first sprite is shown.
        scene.Get<BackgroundView>().Fill("sEndingImages", new[] { new Sprite { name = "First" }, null, null });
        background.SetActive(false);
        background.SetActive(true);
        Assert.Equal("First", background.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void NarrowScreensMatchWidthAndTheEventStaysThroughItsEndDay()
    {
        // A 1080x1920 screen, ratio 0.5625, gets a width match of 0 whatever was set before.
        Screen.SetResolution(1080, 1920, true);
        var canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasScaler>().matchWidthOrHeight = 0.5f;
        canvas.AddComponent<CanvasScaleFix>();
        Assert.Equal(0f, canvas.GetComponent<CanvasScaler>().matchWidthOrHeight);

        var dateEvent = new GameObject("DateEvent");
        dateEvent.SetActive(false);
        // The end date is today, and the event stays active through its end day.
        dateEvent.AddComponent<GameDateEventManager>().Fill("sEndYear", DateTime.Today.Year).Fill("sEndMonth", DateTime.Today.Month).Fill("sEndDay", DateTime.Today.Day);
        dateEvent.SetActive(true);
        Assert.True(dateEvent.activeSelf);
    }

    [Fact]
    public void TutorialArrowsOnlyForTheFirstTwoStagesOfLevelZero()
    {
        GameBoardTutorial tutorial = Load().Get<GameBoardTutorial>();
        PlayMain playMain = scene.Get<PlayMain>();
        Assert.False(tutorial.GetComponent<Animator>().enabled);
        Assert.False(scene["ArrowImage1"].activeSelf || scene["ArrowImage2"].activeSelf);

        // A tutorial that starts inactive is shown before its Start has run.
        tutorial.gameObject.SetActive(false);
        GameBoardTutorial shownFirst = UnityEngine.Object.Instantiate(tutorial.gameObject).GetComponent<GameBoardTutorial>();
        shownFirst.ShowTutorial();
        Assert.True(shownFirst.GetComponent<Animator>().enabled);
        tutorial.gameObject.SetActive(true);

        tutorial.ShowTutorial();
        Assert.True(tutorial.GetComponent<Animator>().enabled);
        // Level 0, stage 0 shows the first arrow and finger.
        tutorial.ShowTutorialArrow();
        Assert.True(scene["ArrowImage1"].activeSelf && scene["FingerEffect1"].activeSelf);

        tutorial.ShowTutorial();
        // Stage 1 shows the second arrow and hides the first.
        playMain.CurrentStage = 1;
        tutorial.ShowTutorialArrow();
        Assert.True(scene["ArrowImage2"].activeSelf && scene["FingerEffect2"].activeSelf);
        Assert.False(scene["ArrowImage1"].activeSelf);

        tutorial.ShowTutorial();
        // Stage 2, and any stage of level 1, show no arrow.
        playMain.CurrentStage = 2;
        tutorial.ShowTutorialArrow();
        playMain.CurrentLevel = 1;
        playMain.CurrentStage = 0;
        tutorial.ShowTutorialArrow();
        Assert.False(scene["ArrowImage1"].activeSelf || scene["ArrowImage2"].activeSelf);

        scene.Get<StageTutorialView>().StageTutorialViewButtonOnClick();
        Assert.True(scene["StageTutorialView"].activeSelf);
    }

    [Fact]
    public void StageClearOpensTheSuccessWindowWithItsStars()
    {
        StageComplete complete = Load().Get<StageComplete>();
        complete.GameViewButtonOff();
        Assert.False(scene["GameViewReplayButton"].activeSelf || scene["GameViewShopButton"].activeSelf || scene["GameViewHomeButton"].activeSelf);
        complete.GameViewButtonOn();
        Assert.True(scene["GameViewReplayButton"].activeSelf && scene["GameViewShopButton"].activeSelf && scene["GameViewHomeButton"].activeSelf);

        scene["StageCompletePanel"].SetActive(true);
        complete.PlaySound();
        Assert.Equal("Effect14", LastSound);
        // Opening the success window also closes the stage complete panel.
        complete.SucessWindowOpen();
        Assert.True(scene["SuccessWindow"].activeSelf);
        Assert.False(scene["StageCompletePanel"].activeSelf);

        SuccessPopUP popUp = scene.Get<SuccessPopUP>();
        // With no reward stars the popup goes idle; with stars it shows them.
        popUp.Clear_PopUp_Ani_New_End();
        Assert.Equal("SuccessPopUpIdle", popUp.GetComponent<Animator>().lastTrigger);
        popUp.RewardStarCount = 3;
        popUp.Clear_PopUp_Ani_New_End();
        Assert.Equal("ShowRewardStar", popUp.GetComponent<Animator>().lastTrigger);
        popUp.PlayRewardStarEffectSound();
        Assert.Equal("Effect13", LastSound);
        popUp.AddRewardStarCount();
        Assert.Equal("50", TextOf("RewardCount"));

        // The end of the star animation stops recording, starts the fireworks and plays Effect10.
        scene.Get<SuccessEffect>().StarAnimationEnd();
        Assert.True(Megacool.Instance.stopRecordingAsked);
        Assert.True(scene["FireWorkEffect"].activeSelf);
        Assert.Equal("Effect10", LastSound);
    }

    [Fact]
    public void TextsComeInTheDeviceLanguageElseEnglish()
    {
        CultureInfo.CurrentUICulture = new CultureInfo("ko-KR");
        // Korean has its own text, French falls back to English.
        Assert.Equal("구독 만료일: {0}", Singleton<MultiLang>.Instance.GetText(71));
        CultureInfo.CurrentUICulture = new CultureInfo("fr-FR");
        Assert.Equal("Subscription expires on {0}", Singleton<MultiLang>.Instance.GetText(71));
    }
}
