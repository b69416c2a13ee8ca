/*
 * Spends money on the six stat upgrades and checks each stat, its next cost, the shown texts and
 * the values written to SaveGame. Each upgrade pairs a button named Upgrade plus the stat with a
 * cost text, matched by position in the two arrays.
 */
using System.Linq;
using BayatGames.SaveGameFree;
using UnityEngine;
using Xunit;

public class UpgradeTests : GameTest
{
    static readonly string[] Upgrades = { "UpgradeClickDamage", "UpgradeSpellDamage", "UpgradeHealth", "UpgradeMana", "UpgradeWeapon", "UpgradeAOE" };
    static readonly string[] Costs = { "ClickDamageCost", "SpellDamageCost", "HealthCost", "ManaCost", "WeaponCost", "AOECost" };

    static Vector3 AoeScale => Player.aoeClickObj.transform.localScale;

    [Fact]
    public void EachMoneyUpgradeRaisesItsStatAndItsCost()
    {
        Start();
        Manager.Money = 1000;
        // After each buy the cost rises by a fixed step: click damage goes 25 then 28, so 53 is
        // paid and 31 shown; spell damage steps by 4, health and mana by 2, and weapon and AOE by
        // 5.
        foreach (var name in Upgrades) Run("press " + name, "press " + name);
        Assert.Equal(new[] { "x31", "x58", "x29", "x29", "x110", "x110" }, Costs.Select(Shown));
        Assert.Equal(3, Player.clickDamage);
        Assert.Equal(2, Player.spellDamage);
        Assert.Equal("HP: 14/14", Shown("BaseHP"));
        Assert.Equal("MP: 50/50", Shown("BaseMP"));
        Assert.Equal(3, Manager.weaponBullet.GetComponent<Bullet>().damage);
        Assert.Contains(">2<", Shown("Weapon"));
        Assert.Equal(0.06f, Manager.aoeClickScale, 4);
        Assert.Equal(1000 - 53 - 104 - 52 - 52 - 205 - 205, Manager.Money);
        Assert.Equal("x" + Manager.Money, Shown("Money"));
        Assert.Equal(3, SaveGame.Load<int>("clickDamage"));
        Assert.Equal(14, SaveGame.Load<float>("maxHealth"));
        Assert.Equal(2, SaveGame.Load<int>("weaponlevel"));
        // Each of the first four upgrades writes the new money balance to SaveGame right away.
        foreach (var name in Upgrades.Take(4))
        {
            Run("press " + name);
            Assert.Equal(Manager.Money, SaveGame.Load<int>("money"));
        }
    }

    [Fact]
    public void AnUpgradeMoneyCannotPayChangesNothing()
    {
        Start();
        Manager.Money = 24;
        // 24 money is below every starting cost, so no button changes a stat or saves a key.
        foreach (var name in Upgrades) Run("press " + name);
        Assert.Equal(24, Manager.Money);
        Assert.Equal(new[] { "x25", "x50", "x25", "x25", "x100", "x100" }, Costs.Select(Shown));
        Assert.Equal(1, Player.clickDamage);
        Assert.Equal(0, Player.spellDamage);
        Assert.Equal("HP: 10/10", Shown("BaseHP"));
        Assert.Equal("MP: 40/40", Shown("BaseMP"));
        Assert.False(Manager.weaponBullet.activeSelf);
        Assert.Equal(0, Manager.aoeClickScale);
        Assert.False(SaveGame.Exists("clickDamage") || SaveGame.Exists("weaponlevel") || SaveGame.Exists("aoelevel"));
    }

    [Fact]
    public void UnlockedWeaponShootsEnemiesDead()
    {
        Start();
        Manager.Money = 205;
        Run("press UpgradeWeapon", "press UpgradeWeapon");
        Assert.True(Manager.weaponBullet.activeSelf);
        Assert.Equal("x0", Shown("Money"));
        Run("press NextWaveButton", "wait 0.02");
        var enemy = Enemies.Single().GetComponent<EnemyMovement>();
        // Up to 500 frames wait for the first bullet; one shot takes the enemy's 3 health straight
        // to 0.
        for (int i = 0; i < 500 && enemy.getCurrentHealth() == 3; i++) Engine.Frame();
        Assert.Equal(0, enemy.getCurrentHealth());
        Run("wait 2");
        Assert.Empty(Enemies);
        // The kill pays 10 and the base took no damage.
        Assert.Equal("x10", Shown("Money"));
        Assert.Equal("HP: 10/10", Shown("BaseHP"));
    }

    [Fact]
    public void AoeClickScaleGrowsByARisingStepUpToTheMaximumLevel()
    {
        Start();
        Manager.Money = 1000;
        // The first AOE buy only unlocks the click area (scale value 0.05, object scale 1); the
        // next buys grow the object by 0.06 and then 0.07, and the three buys cost 100 + 105 + 110
        // = 315.
        Run("press UpgradeAOE");
        Assert.Equal(0.05f, Manager.aoeClickScale, 4);
        Assert.Equal(1, AoeScale.x, 4);
        Run("press UpgradeAOE");
        Assert.Equal(1.06f, AoeScale.x, 4);
        Run("press UpgradeAOE");
        Assert.Equal(1.13f, AoeScale.x, 4);
        Assert.Equal(1.13f, SaveGame.Load<Vector3>("vectorScale").x, 4);
        Assert.Equal(685, Manager.Money);

        // Level 25 is the maximum: a further press shows MAX, takes no money and leaves the scale
        // unchanged.
        SaveGame.Save("aoelevel", 25);
        Run("press UpgradeAOE");
        Assert.Contains("MAX", Shown("AOE"));
        Assert.Equal(685, Manager.Money);
        Assert.Equal(1.13f, AoeScale.x, 4);
    }
}
