/*
 * Drives the spell buttons through the scripted helpers and checks mana cost, damage, slowing,
 * healing, cooldown and level scaling against what the scene shows. Spell levels are written with
 * SaveGame before Start so the new game picks them up, and NextWaveButton is pressed first so
 * enemies exist to be hit.
 */
using BayatGames.SaveGameFree;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SpellTests : GameTest
{
    /// <summary>
    /// Gives each named spell level 1 by saving the key kind plus "level", so the names must match
    /// the game's keys as written, "poisen" included.
    /// </summary>
    static void Owned(params string[] kinds)
    {
        foreach (var kind in kinds) SaveGame.Save(kind + "level", 1);
    }

    [Fact]
    public void PoisonHurtsOverTimeIceSlowsAndFireKillsOnEntering()
    {
        Owned("fire", "poisen", "ice");
        Start();
        Run("press NextWaveButton", "wait 0.02", "press PoisonSpellButton");
        Assert.Equal("MP: 20/40", Shown("BaseMP"));
        Assert.Equal(Color.red, Find<Image>("PoisonSpell(Clone)").color);
        var enemy = Enemies[0].GetComponent<EnemyMovement>();
        Run("click -6 0", "wait 0.1");
        Assert.True(Find<AudioSource>("PoisonSound").isPlaying);
        Assert.Equal(1, enemy.getCurrentHealth());
        Run("press IceSpellButton", "click -7 0", "wait 0.1");
        Assert.Equal(0.4f, enemy.speed, 3);
        Assert.Equal(1, enemy.getCurrentHealth());
        // Poison keeps hurting after the cast: within a second the slowed enemy on 1 health dies
        // and pays 10, money going from 100 to 110.
        Run("wait 1");
        Assert.True(enemy == null);
        Assert.Equal("x110", Shown("Money"));
        // Fire kills every enemy of the second wave on entering its area, raising money from 110
        // to 145.
        Run("press NextWaveButton", "wait 0.02", "press FireSpellButton", "click -6 0", "wait 0.06");
        Assert.Empty(Enemies);
        Assert.Equal("x145", Shown("Money"));
    }

    [Fact]
    public void FieldHealsAndCooldownRefusesUntilItRunsDown()
    {
        Owned("fire", "field");
        Start();
        // Only one 20-mana fire cast is paid, because the second press finds fire on cooldown; a
        // later press alone is enough to charge it.
        Run("press NextWaveButton", "wait 0.02", "press FireSpellButton", "click 5 5", "press FireSpellButton");
        Assert.Equal("MP: 20/40", Shown("BaseMP"));
        Player.currentHealth = 4;
        Run("press FieldSpellButton");
        // Field at level 1 heals 5 (4 to 9) for 20 mana and tints the base green.
        Assert.Equal("HP: 9/10", Shown("BaseHP"));
        Assert.Equal("MP: 0/40", Shown("BaseMP"));
        Assert.Equal(Color.green, Find<SpriteRenderer>("Base").color);
        var fire = GameObject.Find("FireSpell(Clone)").GetComponent<SpellScript>();
        var cool = fire.spellCoolDownImage;
        // One second on, field is refused and health stays 9, while the fire cooldown image is
        // still shown at fill 0.8.
        Run("wait 1", "press FieldSpellButton");
        Assert.Equal("HP: 9/10", Shown("BaseHP"));
        Assert.True(cool.enabled);
        Assert.Equal(0.8f, cool.fillAmount, 2);
        // By 5.1 s the fire cooldown has run out, so the image is hidden and its fill is reset to
        // 1.
        Run("wait 4.1");
        Assert.False(cool.enabled);
        Assert.Equal(1, cool.fillAmount);
        Player.currentMana = 40;
        Run("press FireSpellButton", "press FieldSpellButton");
        Assert.Equal("MP: 0/40", Shown("BaseMP"));
        Assert.Equal("HP: 10/10", Shown("BaseHP"));
    }

    [Fact]
    public void SpellsRefuseShortManaAndFullHealthAndGrowWithTheirLevel()
    {
        SaveGame.Save("firelevel", 3);
        SaveGame.Save("fieldlevel", 2);
        Owned("ice");
        SaveGame.Save("maxHealth", 30f);
        Start();
        Run("press NextWaveButton", "wait 0.02");
        Player.currentMana = 19;
        // With 19 mana, below the 20 a cast costs, fire places no AOESpell1 area and field is
        // refused without starting its cooldown.
        Run("press FireSpellButton", "click -5 0", "press FieldSpellButton");
        Assert.Equal(19, Player.currentMana);
        Assert.Null(GameObject.FindGameObjectWithTag("AOESpell1"));
        Assert.False(Find<SpellScript>("FieldSpell(Clone)").isOnCooldown);
        Player.currentHealth = 5;
        Run("press FieldSpellButton");
        Assert.Equal(5, Player.currentHealth);
        Assert.Equal(19, Player.currentMana);
        Player.currentMana = 40;
        Run("press FireSpellButton", "click -5 0", "wait 0.06");
        Assert.Empty(Enemies);
        Run("press NextWaveButton", "wait 0.02", "press IceSpellButton", "click -7.7 1");
        Player.currentHealth = 5;
        // Field at level 2 heals 10, from 5 to 15 of the saved maximum of 30.
        Run("press FieldSpellButton", "wait 0.1");
        Assert.Equal("HP: 15/30", Shown("BaseHP"));
        var enemy = Enemies[0].GetComponent<EnemyMovement>();
        Assert.Equal(0.4f, enemy.speed, 3);
        // The 0.4 ice slow wears off within 3 seconds and the speed is back to 1.
        Run("wait 3");
        Assert.Equal(1, enemy.speed, 3);
    }
}
