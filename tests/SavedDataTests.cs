using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SavedDataTests : Launch
{
    [Fact]
    public void FirstLaunchSeedsDefaultsAndTheNextReadsThemBack()
    {
        Assert.Equal(-1, Data.GetCompleteStage(0));
        Assert.Equal(50, Data.EarnStar);
        Assert.Equal(200, Data.TurnCount);
        Assert.True(Data.CheckBuyItem("ShopBlock0"));
        Assert.True(Data.SoundOnOff && Data.MusicOnOff);
        Assert.False(Data.SubscriptionItemOk);
        Assert.True(DateTime.Parse(Data.SubscriptionExpiredDate) < DateTime.Today);
        Assert.Null(UnityEngine.Object.FindObjectOfType<SoundManager>());

        Data.TurnCount = 150;
        Data.SoundOnOff = false;
        // Values changed before the relaunch must come back through PlayerPrefs.
        Relaunch();

        Assert.Equal(150, Data.TurnCount);
        Assert.Equal(50, Data.EarnStar);
        // The later launch's Awake reached SoundManager, whose Awake found this same instance.
        Assert.NotNull(UnityEngine.Object.FindObjectOfType<SoundManager>());
        SoundManager.Instance.Play_ButtonClick_Effect_Sound();
        // Sound was switched off before the relaunch, so the click is expected to play nothing.
        Assert.Null(LastSound);
    }

    [Fact]
    public void OwnedItemsSurviveAsJsonAndDeleteAllWipesThem()
    {
        Load().Get<GamePlayDataTest>().AppendItem();
        Data.AddBuyItem("ShopBlock7");
        Assert.Contains("{\"name\":\"block2\",\"isOwn\":true}", PlayerPrefs.GetString("BUYITEMLIST"));

        Relaunch();
        Assert.True(Data.CheckBuyItem("block2") && Data.CheckBuyItem("ShopBlock7") && Data.CheckBuyItem("ShopBlock0"));
        Assert.False(Data.CheckBuyItem("block3"));

        Data.DeleteAll();
        Assert.False(PlayerPrefs.HasKey("BUYITEMLIST"));
        Relaunch();
        Assert.Equal(200, Data.TurnCount);
    }

    [Fact]
    public void LevelProgressIsStoredPerLevel()
    {
        BackgroundView background = Load().Get<BackgroundView>();
        Data.SetCompleteStage(1, 4);
        Data.UnLockLevel(2);

        Assert.Equal(4, Data.GetCompleteStage(1));
        Assert.Equal(-2, Data.GetCompleteStage(2));
        Assert.Equal(-3, Data.GetCompleteStage(3));
        Assert.Equal(-1, background.GetClearLevelNum());
        Data.SetCompleteStage(0, 2);
        Assert.Equal(1, background.GetClearLevelNum());
        Data.SetCompleteStage(2, 0);
        Assert.Equal(0, background.GetClearLevelNum());
    }

    [Fact]
    public void BestMoveRecordsAreMadePerLevelAndUpdatedInPlace()
    {
        ClearMoveDataControl moves = Load().Get<ClearMoveDataControl>();
        // Each level's record holds one entry per stage of the scene's totalStages: three for
        // level 0, five for level 2.
        Assert.Equal("0:0:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_0"));
        Assert.Equal("0:0:0:0:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_2"));

        moves.SetLevelStageMoveData(1, 2, 12);
        // Stages are counted from zero, so stage 2 of level 1's four stages is the third entry.
        Assert.Equal("0:0:12:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_1"));
        Assert.Equal(12, moves.GetLevelStageMoveData(1, 2));
        // Level 1 has only stages 0 to 3, so stage 4 is expected to give -1.
        Assert.Equal(-1, moves.GetLevelStageMoveData(1, 4));
        moves.LoadLevelClearMoveData(1);
        Assert.Equal(12, moves.GetLevelStageMoveDataSpeed(2));

        moves.SetTestMoveDataAllLevel();
        // Level 1's zero entries are expected to become 15 while the existing 12 stays, and level
        // 2 is expected to stay all zeros.
        Assert.Equal("15:15:12:15", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_1"));
        Assert.Equal("0:0:0:0:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_2"));
        moves.DisplayLevelStageMoveDataAll();
    }

    [Fact]
    public void LaterLaunchKeepsRecordsThatAreThere()
    {
        Load().Get<ClearMoveDataControl>().SetLevelStageMoveData(0, 1, 9);
        Relaunch();
        Load();
        Assert.Equal("0:9:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_0"));

        // A build with one new level before the last: only level 0's record was saved.
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetString("CLEARMOVEDATALEVEL_0", "0:9:0");
        PlayerPrefs.Save();
        Relaunch();
        Load();
        Assert.Equal("0:0:0:0", PlayerPrefs.GetString("CLEARMOVEDATALEVEL_1"));
    }

    [Fact]
    public void LevelClearDataSavesOneRecordPerLevel()
    {
        var data = new LevelClearData { LevelNum = 2, StageCount = 3 };
        data.InitValue();
        data.SetClearValue(1, 7);
        data.SaveClearData();
        Assert.Equal("0:7:0", PlayerPrefs.GetString("LEVEL2CLEARDATA"));

        var loaded = new LevelClearData { LevelNum = 2 };
        loaded.LoadClearData();
        Assert.Equal(7, loaded.GetClearValue(1));
        // Loading a level that has no saved record must not throw.
        new LevelClearData { LevelNum = 5 }.LoadClearData();

        LevelClearDataManager manager = Load().Get<LevelClearDataManager>();
        manager.GetLevelCells();
        // Reads the private field saveData by name, so renaming that field breaks this test.
        var records = (LevelClearData[])typeof(LevelClearDataManager).GetField("saveData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager);
        Assert.Equal(3, records.Length);
        Assert.Equal(2, records[2].LevelNum);
        // The scene's third cell has five stages, so StageCount comes from the scene and not from
        // the three-entry record saved above.
        Assert.Equal(5, records[2].StageCount);
    }

    [Fact]
    public void SubscriptionIsResetToThePast()
    {
        Data.SubscriptionItemOk = true;
        Data.IsTrialCheck = true;
        Data.InitSubscriptionItem();

        Assert.False(Data.SubscriptionItemOk || Data.IsExpired || Data.IsTrialCheck);
        // Both dates are relative to today: the expiry two days back, the purchase one day back.
        Assert.Equal(DateTime.Today.AddDays(-2).ToShortDateString(), Data.SubscriptionExpiredDate);
        Assert.Equal(DateTime.Today.AddDays(-1).ToShortDateString(), Data.BuySubscriptionDate);
        Assert.Equal(0, Data.GiveSubscriptionItemCount);

        Data.GiveSubscriptionDate = DateTime.Today.ToShortDateString();
        Data.TestSubScriptionItem();
        Assert.Equal(DateTime.Today.AddDays(-1).ToShortDateString(), Data.GiveSubscriptionDate);

        Load().Get<SubscriptionInfoScript>().SetStringInfoText("info");
        Assert.Equal("info", TextOf("SubscriptionPopUpInfoText"));
    }
}
