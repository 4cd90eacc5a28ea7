using UnityEngine;
using Xunit;

public class SetPieceTests
{
    [Fact]
    public void TheGeneralsDeathEndsLevelSevenFourSecondsLater()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform general = Game.Spawn("BadGuys", "alienGen", new Vector3(0f, 0f, 60f));
        Engine.Run(2.5f);
        general.gameObject.SendMessage("SpawnTyphoons");
        Engine.Run(3.9f);
        Assert.True(Globals.EndofLevelGuardianTwo);
        Engine.Run(0.2f);
        Assert.False(Globals.EndofLevelGuardianTwo);
        Assert.False(general.gameObject.activeSelf);
        Game.NoErrors();
    }
}
