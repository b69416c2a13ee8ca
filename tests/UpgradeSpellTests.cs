/*
 * Buys spell panels and spell levels with gems in the upgrade menu. It then restarts to check that
 * the purchases, the gem balance and the green marking of bought level buttons persist through
 * SaveGame.
 */
using System.Linq;
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeSpellTests : GameTest
{
    static string[] Inventory() =>
        Manager.spellInventory.transform.Cast<Transform>().Select(t => t.gameObject.name).ToArray();

    [Fact]
    public void GemsBuySpellPanelsAndLevelsThatShowGreenOnTheNextStart()
    {
        Start();
        Manager.Gems = 100;
        // Fire3 pressed before Fire2 is not bought, so fire ends at level 2; the presses that do
        // go through cost 40 of the 100 gems and add one panel per spell.
        Run("press Fire1", "press Fire3", "press Fire2", "press Poison1", "press Ice1", "press Field1", "press Field2");
        Assert.Equal(new[] { "FireSpell(Clone)", "PoisonSpell(Clone)", "IceSpell(Clone)", "FieldSpell(Clone)" }, Inventory());
        Assert.Equal(2, Player.fireLevel);
        Assert.Equal("x60", Shown("Gems"));
        Assert.Equal(15, Manager.fireCost);
        Assert.False(Find<Button>("Fire1").interactable);
        Assert.True(Find<Button>("Fire3").interactable);
        Assert.Equal(2, SaveGame.Load<int>("fieldlevel"));
        Run("press NextWaveButton", "wait 0.02");
        Assert.NotNull(GameObject.Find("IceSpellButton"));
        Start();
        Assert.Equal(4, Inventory().Length);
        Assert.Equal("x60", Shown("Gems"));
        Assert.Equal(new[] { Color.green, Color.green, Color.white },
            new[] { "Fire1", "Fire2", "Fire3" }.Select(n => Find<Image>(n).color));
        Assert.Equal(Color.green, Find<Image>("Ice1").color);
        Assert.Equal(Color.white, Find<Image>("Ice2").color);
        Manager.Gems = 14;
        // Fire3 costs 15: at 14 gems it stays for sale, and at 15 it is bought and leaves 0.
        Run("press Fire3");
        Assert.True(Find<Button>("Fire3").interactable);
        Manager.Gems = 15;
        Run("press Fire3");
        Assert.Equal(3, Player.fireLevel);
        Assert.Equal("x0", Shown("Gems"));
    }
}
