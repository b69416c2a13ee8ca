/*
 * Checks that the option, shop and upgrade buttons open only one of their panels at a time, while
 * the spell and reward panels toggle on their own; Played reads the played field of each panel's
 * Animation.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    static string Played(string panel) => Find<Animation>(panel).played;

    [Fact]
    public void OnlyOneMenuPanelOpensAtATime()
    {
        Start();
        // The open flags are static: close whatever an earlier test left open.
        foreach (var (button, panel, close) in new[] { ("OptionButton", "OptionMenu", "IAPSlideClose"),
            ("IAPButton", "ShopMenu", "closeShop"), ("UpgradeMenuButton", "UpgradeMenu", "closeUpgradeMenu") })
        {
            Run("press " + button);
            // If the first press opened the panel, the second closes it, so every flag ends closed
            // before the scene is rebuilt.
            if (Played(panel) != close) Run("press " + button);
        }
        // Rebuilding gives fresh Animation components, so the nulls checked below come only from
        // presses made after this.
        Start();
        Run("press OptionButton", "press IAPButton", "press UpgradeMenuButton");
        Assert.Equal("IAPSlide", Played("OptionMenu"));
        // ShopMenu and UpgradeMenu play nothing because OptionMenu is still open.
        Assert.Null(Played("ShopMenu"));
        Assert.Null(Played("UpgradeMenu"));
        Assert.True(Find<AudioSource>("MenuClick").isPlaying);
        Run("press OptionButton", "press IAPButton");
        Assert.Equal("IAPSlideClose", Played("OptionMenu"));
        Assert.Equal("openShopAnim", Played("ShopMenu"));
        Run("press IAPButton", "press UpgradeMenuButton");
        Assert.Equal("closeShop", Played("ShopMenu"));
        Assert.Equal("openUpgradeMenu", Played("UpgradeMenu"));
        Run("press UpgradeMenuButton", "press SpellButton", "press RewardButton");
        Assert.Equal("closeUpgradeMenu", Played("UpgradeMenu"));
        Assert.Equal("infoAnimation", Played("SpellMenu"));
        Assert.Equal("slideAnimation", Played("RewardPanel"));
        Run("press SpellMenuBack", "press RewardButton");
        Assert.Equal("shopAnimation", Played("SpellMenu"));
        Assert.Equal("slideOut", Played("RewardPanel"));
    }
}
