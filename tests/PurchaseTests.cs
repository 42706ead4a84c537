/*
 * Runs the no-ads purchase through IAPManager in a fresh Scene. An unpaid or unknown purchase logs
 * a failure and leaves the button, the price and the removeAds setting as they were, while a paid
 * one hides the button and stores removeAds as 1.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class PurchaseTests
{
    [Fact]
    public void TapAnsweredUnpaidKeepsTheAdsAndThePrice()
    {
        var scene = new Scene(0);
        Host.Step(0.02f);
        Assert.True(scene.player.noAdsButton.activeSelf);
        Assert.Equal("$0.99", scene.player.noAdsPriceText.text);

        var log = Log.Of(() => IAPManager.Instance.BuyItem("noads"));

        Assert.Contains("Buy failed", log);
        Assert.True(scene.player.noAdsButton.activeSelf);
        Assert.Equal("$0.99", scene.player.noAdsPriceText.text);
        Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
    }

    [Fact]
    public void PaidPurchaseRemovesTheAdsForGood()
    {
        var scene = new Scene(0);
        Host.Step(0.02f);
        UnityPurchasing.PaysPurchases = true;
        try
        {
            IAPManager.Instance.BuyItem("noads");

            Assert.False(scene.player.noAdsButton.activeSelf);
            Assert.Equal(1, PlayerPrefs.GetInt("removeAds"));
            // A new Scene reads the stored setting again, so the button staying hidden shows that
            // the purchase persists.
            scene = new Scene(0);
            Host.Step(0.02f);
            Assert.False(scene.player.noAdsButton.activeSelf);
        }
        finally
        {
            // Both the payment flag and removeAds are reset so that later tests start unpaid, with
            // ads shown.
            UnityPurchasing.PaysPurchases = false;
            PlayerPrefs.SetInt("removeAds", 0);
        }
    }

    [Fact]
    public void UnknownProductIsAFailure()
    {
        var scene = new Scene(0);
        Host.Step(0.02f);

        var log = Log.Of(() => IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(new Product("coins"))));

        Assert.Contains("Unrecognized product: 'coins'", log);
        Assert.Contains("Buy failed", log);
        Assert.True(scene.player.noAdsButton.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("removeAds"));
    }
}
