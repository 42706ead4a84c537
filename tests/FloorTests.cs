/*
 * Drops a body of each tag onto the floor of a fresh Scene and checks its bounce, the puff and hit
 * sound logged on contact, and the rocks that an extra-large ball moves on one skin.
 */
using UnityEngine;
using Xunit;

public class FloorTests
{
    [Theory]
    [InlineData("Ball_s", 5.5f, 1)]
    [InlineData("Ball_m", 6.0f, 1)]
    [InlineData("Ball_l", 7.0f, 1)]
    [InlineData("Ball_xl", 8.0f, 1)]
    [InlineData("Bullet", -4f, 1)]
    [InlineData("Coin_y", -4f, 0)]
    [InlineData("Coin_r", -4f, 0)]
    public void BodyReboundsByTagWithOnePuffAndHitPerContactButCoins(string tag, float rebound, int hits)
    {
        var scene = new Scene(0);
        Rigidbody2D body = null;

        // Log.Of captures all console output during the drop, so the counts below see every puff
        // and hit it caused.
        var log = Log.Of(() => body = scene.Drop(tag));

        Assert.Equal(rebound, body.velocity.y);
        Assert.Equal(0.5f, body.velocity.x);
        Assert.Equal(hits, Log.Count(log, "ParticleSmoke plays at (0.50, -4.50, 0.00)"));
        Assert.Equal(hits, Log.Count(log, "AudioManager plays hit"));
    }

    [Fact]
    public void ExtraLargeHitOnSkin2BouncesTheRocksOnceAtATime()
    {
        var scene = new Scene(2);
        scene.skins.enableSkinItems();
        var rock = scene.skins.rock1.transform;
        var rest = rock.position.y;

        scene.Drop("Ball_xl");
        Host.Run(0.5f);
        Assert.Equal(rest + 0.3f, rock.position.y, 3);

        Host.Run(1.5f);
        scene.Drop("Ball_xl");
        Host.Run(0.5f);
        Assert.Equal(rest, rock.position.y, 3);

        // The third drop comes 1.2 s after the second, which left the rocks at rest, and the test
        // expects this one to lift them by 0.3 again.
        Host.Run(0.7f);
        scene.Drop("Ball_xl");
        Host.Run(0.5f);
        Assert.Equal(rest + 0.3f, rock.position.y, 3);
    }

    [Fact]
    public void ExtraLargeHitOnAnotherSkinLeavesTheRocks()
    {
        var scene = new Scene(1);
        var rock = scene.skins.rock1.transform;
        var rest = rock.position.y;

        scene.Drop("Ball_xl");
        Host.Run(0.5f);

        Assert.Equal(rest, rock.position.y);
    }
}
