using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void FiveBoltsDespawnAHadesJetAndCountItOnce()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform hades = Game.Spawn("BadGuys", "AlienHades", new Vector3(0f, 20f, 30f));
        Engine.Frame();
        Assert.Equal(1, Globals.hadesCNT);
        Game.Hit(hades, "weaponfire", 4);
        Assert.True(hades.gameObject.activeSelf);
        Game.Hit(hades, "weaponfire");
        Assert.False(hades.gameObject.activeSelf);
        Assert.Equal(1, Globals.hades);
        Game.NoErrors();
    }
}
