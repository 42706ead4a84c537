/*
 * Enables each skin's scenery, starts its animations and steps the host forward by the script's
 * own durations to check where items stand at the end of each stage. Restart is checked to return
 * items to their starting place.
 */
using UnityEngine;
using Xunit;

public class SkinTests
{
    [Fact]
    public void Skin1BoatSailsToItsMirroredXAndRestartsFromItsStart()
    {
        var scene = new Scene(1);
        var skins = scene.skins;
        skins.enableSkinItems();
        Assert.True(skins.boat.activeSelf && skins.boat2.activeSelf && skins.island.activeSelf);

        skins.startAnimation();
        Host.Run(skins.boatTime);
        // After one boatTime the first boat has reached -4, the mirror of the 4 it starts from.
        Assert.Equal(-4, skins.boat.transform.position.x, 3);
        Assert.Equal(-5, skins.boat2.transform.position.x, 3);
        Assert.Equal(-15, skins.tree.transform.rotation.eulerAngles.z, 3);

        // Both loops take 4 boatTime: a loop later, the boats stand as they stood.
        Host.Run(4 * skins.boatTime);
        Assert.Equal(-4, skins.boat.transform.position.x, 3);
        Assert.Equal(-5, skins.boat2.transform.position.x, 3);

        skins.restartAnimation();
        Host.Step(0.02f);
        // The range allows for the 0.02 s of motion after the restart.
        Assert.InRange(skins.boat.transform.position.x, 3.9f, 4);

        skins.unableSkinItems();
        Assert.False(skins.boat.activeSelf || skins.boat2.activeSelf || skins.island.activeSelf);
    }

    [Fact]
    public void Skin6WebLowersTo57PercentAndTheSpiderDropsToAThird()
    {
        var scene = new Scene(6);
        var skins = scene.skins;
        skins.enableSkinItems();
        skins.startAnimation();

        Host.Run(1 + skins.cobwebTime);
        // The extra second gives slack past cobwebTime, and 57 percent of the resting 5 is 2.85.
        Assert.Equal(5 * 0.57f, skins.cobweb.transform.position.y, 3);

        // The spider starts cobwebTime seconds in.
        Host.Run(skins.spiderTime - 1);
        // The total run is now cobwebTime plus spiderTime, the end of the spider's drop.
        Assert.Equal(2, skins.spider.transform.position.y, 3);

        skins.restartAnimation();
        Host.Step(0.02f);
        Assert.Equal(5, skins.cobweb.transform.position.y, 3);
    }

    [Fact]
    public void Skin4DragonTurnsAtEachEnd()
    {
        var scene = new Scene(4);
        var skins = scene.skins;
        skins.enableSkinItems();
        skins.startAnimation();

        Host.Run(skins.dragon1Time + 1);
        Assert.Equal(180, skins.dragon1.transform.rotation.eulerAngles.y, 3);
        Host.Run(skins.dragon1Time);
        // One more dragon1Time later the dragon has turned back to 0 at the other end.
        Assert.Equal(0, skins.dragon1.transform.rotation.eulerAngles.y, 3);
    }

    [Fact]
    public void Skin5OrangDropsAndReturnsElastically()
    {
        var scene = new Scene(5);
        var skins = scene.skins;
        skins.enableSkinItems();
        skins.startAnimation();

        Host.Run(skins.orangTime);
        Assert.Equal(0, skins.orang.transform.position.y, 3);
        Host.Run(6);
        // Six seconds after reaching 0 the orang is back at 4.
        Assert.Equal(4, skins.orang.transform.position.y, 3);
    }
}
