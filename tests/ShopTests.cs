using System;
using Kochava;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// A fresh scene starts at 200 moves and 50 stars.
/// </summary>
public class ShopTests : Launch
{
    [Fact]
    public void FinishedVideosGrantEachRewardKind()
    {
        UnityAdMgr ads = Load().Get<UnityAdMgr>();

        // An in-shop video grants 25 moves: 200 to 225.
        ads.ShowRewardedAdInAppShop();
        Assert.Equal(225, Data.TurnCount);
        Assert.Equal("225", TextOf("TurnCountText"));
        Assert.Equal("25", TextOf("MoveRewardCountText"));
        Assert.True(scene["AdRewardInfoPopUp"].activeSelf && scene["MoveReward"].activeSelf);
        Assert.Equal("AdViewInAppShopGetMoveItem", Tracker.lastEventName);

        // A block shop video grants 25 stars, 50 to 75, and swaps the reward shown.
        ads.ShowRewardedAdBlockShop();
        Assert.Equal(75, Data.EarnStar);
        Assert.Equal("75", TextOf("BlockShopViewStarCount"));
        Assert.True(scene["StarReward"].activeSelf && !scene["MoveReward"].activeSelf);
        Assert.Equal("AdViewBlockShopGetStarItem", Tracker.lastEventName);

        // The success window video adds 25 moves: 225 to 250.
        ads.ShowRewardAdSuccessWindow();
        Assert.Equal(250, Data.TurnCount);
        Assert.Equal("AdSuccessWindowRewardGetMoveItem", Tracker.lastEventName);

        scene["DailyRewardWindow"].SetActive(true);
        // A daily video grants 50 moves, records today and closes the window.
        ads.ShowRewardedAdDailyReward();
        Assert.Equal(300, Data.TurnCount);
        Assert.Equal("300", TextOf("TurnCountText"));
        Assert.Equal(DateTime.Today.ToShortDateString(), Data.RewardDate);
        Assert.False(scene["DailyRewardWindow"].activeSelf);
        Assert.Equal("AdViewDailyRewardGetMoveItem", Tracker.lastEventName);

        // These two keep the last reward kind asked for.
        ads.ShowRewardedAd();
        ads.ShowRewardVideoAd();
        // Two more daily grants of 50: 300 to 400.
        Assert.Equal(400, Data.TurnCount);
    }

    [Fact]
    public void SkippedFailedOrMissingVideosGrantNothing()
    {
        UnityAdMgr ads = Load().Get<UnityAdMgr>();
        // Skipped and failed videos grant nothing and show no popup.
        Advertisement.viewerResult = ShowResult.Skipped;
        ads.ShowRewardedAdInAppShop();
        Advertisement.viewerResult = ShowResult.Failed;
        ads.ShowRewardedAdBlockShop();
        Assert.Equal(200, Data.TurnCount);
        Assert.Equal(50, Data.EarnStar);
        Assert.False(scene["AdRewardInfoPopUp"].activeSelf);

        // With no video ready, nothing is granted and no event is sent.
        Advertisement.videoReady = false;
        Tracker.lastEventName = null;
        ads.ShowRewardAdSuccessWindow();
        ads.ShowRewardVideoAd();
        Assert.Equal(200, Data.TurnCount);
        Assert.Null(Tracker.lastEventName);

        // No video: the daily reward falls back to DailyReward1.
        ads.ShowRewardedAdDailyReward();
        // DailyReward1 gives 25 moves, 200 to 225, against 50 from a video.
        Assert.Equal(225, Data.TurnCount);
    }

    [Fact]
    public void ShopWindowShowsTheSubscriptionPopUpOnceADay()
    {
        BuyItem shop = Load().Get<BuyItem>();
        GameObject button = scene["OpenSubscriptionPopUpButton"];

        // The first opening shows the subscription popup and pauses PlayMain.
        shop.ShowBuyItemWindow();
        Assert.True(scene["BuyItemWindow"].activeSelf && scene["SubscriptionPopUp"].activeSelf && scene["FrontBackground"].activeSelf);
        Assert.False(scene.Get<PlayMain>().enabled);
        Assert.False(scene["NotInternetConnectImage"].activeSelf);
        Assert.Equal("SubscriptionButtonOn", button.GetComponent<Image>().sprite.name);
        Assert.True(button.GetComponent<Button>().enabled);
        Assert.Equal("Effect0", LastSound);

        shop.PrevButtonOnClick();
        Assert.False(scene["BuyItemWindow"].activeSelf || scene["FrontBackground"].activeSelf);
        // Once closed, the popup does not come back on the next opening.
        scene["SubscriptionPopUp"].SetActive(false);
        shop.ShowBuyItemWindow();
        Assert.True(scene["BuyItemWindow"].activeSelf);
        Assert.False(scene["SubscriptionPopUp"].activeSelf);

        shop.OpenBuySubscriptionPopUp();
        Assert.True(scene["SubscriptionPopUp"].activeSelf);
        shop.ShowAdRewardMoveItemButtonClick();
        Assert.Equal(225, Data.TurnCount);
        Assert.Equal("AdViewInAppShopGetMoveItem", Tracker.lastEventName);
    }

    [Fact]
    public void SubscriberOfflineSeesExpiryAndGetsMovesWithoutVideo()
    {
        BuyItem shop = Load().Get<BuyItem>();
        // A subscriber offline gets the expiry text and a disabled subscription button.
        Data.SubscriptionItemOk = true;
        Application.internetReachability = NetworkReachability.NotReachable;
        Advertisement.videoReady = false;

        shop.ShowBuyItemWindow();
        Assert.True(scene["BuyItemWindow"].activeSelf && scene["NotInternetConnectImage"].activeSelf);
        Assert.False(scene["SubscriptionPopUp"].activeSelf);
        Assert.Equal("Subscription expires on " + Data.SubscriptionExpiredDate, TextOf("SubscriptionInfoText"));
        Assert.Equal("SubscriptionButtonOff", scene["OpenSubscriptionPopUpButton"].GetComponent<Image>().sprite.name);
        Assert.False(scene["OpenSubscriptionPopUpButton"].GetComponent<Button>().enabled);

        shop.OpenBuySubscriptionPopUp();
        Assert.False(scene["SubscriptionPopUp"].activeSelf);
        // The subscriber gets the 25 moves without a video, under its own event name.
        shop.ShowAdRewardMoveItemButtonClick();
        Assert.Equal(225, Data.TurnCount);
        Assert.Equal("225", TextOf("TurnCountText"));
        Assert.Equal("25", TextOf("MoveRewardCountText"));
        Assert.Equal("AdViewInAppShopSubsciptionGetMoveItem", Tracker.lastEventName);
    }

    [Fact]
    public void UnpaidPurchasesGrantNothingAndPaidOnesGrantTheirPack()
    {
        BuyItem shop = Load().Get<BuyItem>();
        Action[] buttons = { shop.Move250ButtonOnClick, shop.Move500ButtonOnClick, shop.Move1000ButtonOnClick, shop.Move2000ButtonOnClick, shop.SwipeItemButtonOnClick };
        // Unpaid purchases and a restore leave 200 moves and 8 swaps.
        foreach (Action click in buttons)
            click();
        shop.RestoreButtonOnClick();
        Assert.Equal(200, Data.TurnCount);
        Assert.Equal(8, Data.SwapBlockItemCount);

        StandInStore.answersPaid = true;
        // Packs add 250, 500, 1000 and 2000: 450, 950, 1950, 3950; the swipe item adds no moves.
        int[] turnCounts = { 450, 950, 1950, 3950, 3950 };
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i]();
            Assert.Equal(turnCounts[i], Data.TurnCount);
        }
        Assert.Equal("3950", TextOf("TurnCountText"));
        // The swipe item adds 10 swaps: 8 to 18.
        Assert.Equal(18, Data.SwapBlockItemCount);
    }
}
