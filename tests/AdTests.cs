/*
 * Checks both kinds of ad: an interstitial on every fifth ended wave, and a rewarded video that
 * pays money and gems, saves them, then locks its button for an hour.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void EveryFifthEndedWaveShowsTheInterstitial()
    {
        Start();
        Manager.showAd = 3;
        Run("press NextWaveButton", "wait 0.02", "click -7.9 0", "click -7.9 0", "click -7.9 0", "wait 0.04");
        Assert.Equal("x110", Shown("Money"));
        Assert.DoesNotContain("Interstitial ad shown", log.ToString());
        for (int n = 1; n <= 6; n++)
        {
            Run("press NextWaveButton", "wait 0.02");
            Player.currentHealth = 0;
            Run("wait 0.04");
            // (n + 4) / 5 is 1 for n from 1 to 5 and 2 at n = 6, so the first lost wave shows one
            // ad and the sixth a second.
            Assert.Equal((n + 4) / 5, log.ToString().Split("Interstitial ad shown").Length - 1);
        }
    }

    [Fact]
    public void RewardedVideoPaysThenWaitsAnHour()
    {
        Start();
        Run("press rewardButton1");
        Assert.Equal("x350", Shown("Money"));
        Assert.Equal("x10", Shown("Gems"));
        Assert.Equal(350, SaveGame.Load<int>("money"));
        Assert.Equal(10, SaveGame.Load<int>("gems"));
        var button = Find<Button>("rewardButton1");
        Assert.False(button.interactable);
        Assert.Equal(Color.grey, Find<Image>("rewardButton1").color);
        Run("wait 60.1", "press rewardButton1");
        Assert.Equal("59", Shown("RewardTimer"));
        Assert.Equal("x350", Shown("Money"));
        // 60.1 + 3500 = 3560.1 s is still under the hour; 50 s more passes it.
        Run("wait 3500");
        Assert.False(button.interactable);
        Run("wait 50");
        Assert.True(button.interactable);
        Assert.False(Find<Text>("RewardTimer").enabled);
        // The two presses add 250 only once, taking money from 350 to 600.
        Run("press rewardButton1", "press rewardButton1");
        Assert.Equal("x600", Shown("Money"));
    }
}
