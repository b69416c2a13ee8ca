/*
 * Checks that mute and both volume sliders are saved and restored by the next Start, and that the
 * debug reset buttons overwrite the saved wave, money and spell levels in the test's own save
 * folder.
 */
using System.Linq;
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OptionTests : GameTest
{
    /// <summary>
    /// The expected arrays give the first three sources the music value and the next two the
    /// effects value, while LostJingle stays at 1.
    /// </summary>
    static float[] Volumes() => new[] { "BattleMusic", "MenuMusic", "WonJingle", "MenuClick", "BuySound", "LostJingle" }
        .Select(n => Find<AudioSource>(n).volume).ToArray();

    [Fact]
    public void MuteAndVolumesAreSavedAndLoadedOnTheNextStart()
    {
        Start();
        Run("press MuteButton", "slide MusicSlider 0.3", "slide FxSlider 0.6");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("mute", Find<Image>("MuteButton").sprite.name);
        Assert.Equal(new[] { 0.3f, 0.3f, 0.3f, 0.6f, 0.6f, 1 }, Volumes());
        // Setting the listener back to 1 means the 0 after the next Start can only come from the
        // save.
        AudioListener.volume = 1;
        Start();
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("mute", Find<Image>("MuteButton").sprite.name);
        Assert.Equal(new[] { 0.3f, 0.3f, 0.3f, 0.6f, 0.6f, 1 }, Volumes());
        Assert.Equal(0.3f, Find<Slider>("MusicSlider").value);
        Assert.Equal(0.6f, Find<Slider>("FxSlider").value);
        Run("press MuteButton");
        Assert.Equal(1, AudioListener.volume);
        Assert.Equal("unmute", Find<Image>("MuteButton").sprite.name);
        Assert.False(SaveGame.Load<bool>("isMuted"));
    }

    [Fact]
    public void DebugResetsOverwriteTheSavedWaveMoneyAndSpells()
    {
        // Written before Start, these values are what the scene loads, so it shows wave 7 and a
        // green Field1.
        SaveGame.Save("firstTimeGems", false);
        SaveGame.Save("wave", 7);
        SaveGame.Save("money", 500);
        foreach (var kind in new[] { "fire", "poisen", "ice", "field" }) SaveGame.Save(kind + "level", 2);
        Start();
        Assert.Equal("Wave: 7", Shown("Wave"));
        Assert.Equal(Color.green, Find<Image>("Field1").color);
        Run("press ResetWave", "press ResetMoney", "press ResetSpells");
        Assert.Equal("Wave: 1", Shown("Wave"));
        // x10, neither the saved 500 nor the 100 of a new game.
        Assert.Equal("x10", Shown("Money"));
        Start();
        Assert.Equal("Wave: 1", Shown("Wave"));
        Assert.Equal("x10", Shown("Money"));
        // Transform enumerates its children, so this checks that no spell objects are left under
        // the inventory.
        Assert.Empty(Manager.spellInventory.transform);
        Assert.Equal(0, Player.iceLevel);
        Assert.Equal(Color.white, Find<Image>("Field1").color);
    }
}
