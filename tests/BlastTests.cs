/*
 * Drives the particle manager's explosion, blood and ambient effects in a fresh Scene per test and
 * checks the objects they create. Newest returns the particle objects latest first, so each test
 * reads by index what its one call spawned. Vectors are compared as strings in the two-decimal
 * form the expected values show.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class BlastTests
{
    private static readonly Vector3 at = new Vector3(1, 3, 0);

    // The newest particle objects, latest first.
    private static List<GameObject> Newest()
    {
        // Keeping only ParticleSystem objects stops other new objects from shifting the indexes,
        // and Reverse puts the list's last entry at [0].
        return Host.objects.Where(o => o.GetComponent<ParticleSystem>() != null).Reverse().ToList();
    }

    [Theory]
    [InlineData(0, "particleExploreDarkS")]
    [InlineData(2, "particleExploreDarkM")]
    [InlineData(3, "particleExploreDarkL")]
    public void BlastPlaysTheDarkExplosionOfItsSizeCountsItAndShakesTheCamera(int tag, string explosion)
    {
        new Scene(3);
        var blasted = GameController.GetInstance().getBlastBallNum();

        ParticleManager.Instance.ExploreParticle(at, tag);

        var particle = Newest()[0];
        Assert.Equal(explosion, particle.name);
        Assert.True(particle.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(at.ToString(), particle.transform.position.ToString());
        Assert.Equal(blasted + 1, GameController.GetInstance().getBlastBallNum());
        // After one short step the camera must be off its x origin, and 0.1 later it must be back
        // at zero, so the shake ends within that time.
        Host.Step(0.02f);
        Assert.NotEqual(0, Camera.main.transform.position.x);
        Host.Run(0.1f);
        Assert.Equal(new Vector3().ToString(), Camera.main.transform.position.ToString());
    }

    [Fact]
    public void BlastOnSkins4To7PlaysOneOfFourColoursOfItsSize()
    {
        new Scene(6);
        var colours = new HashSet<string>();

        // The set drops repeats and is sorted before comparing, since a HashSet keeps no fixed
        // order.
        for (var i = 0; i < 60; i++)
        {
            ParticleManager.Instance.ExploreParticle(at, 1);
            colours.Add(Newest()[0].name);
        }

        Assert.Equal(new[] { "particleExploreBlueM", "particleExploreOrangeM", "particleExplorePurpleM", "particleExploreYellowM" },
            colours.OrderBy(c => c));
    }

    [Theory]
    [InlineData(0, "(1.00, 1.00, 1.00)")]
    [InlineData(1, "(1.50, 1.00, 1.50)")]
    [InlineData(3, "(2.00, 1.00, 2.00)")]
    public void BlastOnSkin8AddsAPaintSplashScaledBySize(int tag, string scale)
    {
        new Scene(8);

        ParticleManager.Instance.ExploreParticle(at, tag);

        var newest = Newest();
        Assert.StartsWith("paint", newest[0].name);
        Assert.Equal(scale, newest[0].transform.localScale.ToString());
        Assert.Equal(at.ToString(), newest[0].transform.position.ToString());
        Assert.True(newest[0].GetComponent<ParticleSystem>().isPlaying);
        // The splash comes in addition to the dark explosion, not in place of it, and the
        // explosion sits just behind it in creation order.
        Assert.StartsWith("particleExploreDark", newest[1].name);
    }

    [Fact]
    public void BloodPlaysTheSplashOfTheTagAtTheBallsBottom()
    {
        new Scene(0);

        ParticleManager.Instance.BloodParticle(at, 2, 1.5f);

        var blood = Newest()[0];
        Assert.Equal("blood2", blood.name);
        // The y of 2.25 is the ball's 3 minus half its 1.5 size, which puts the splash at the
        // bottom while x and z stay as given.
        Assert.Equal("(1.00, 2.25, 0.00)", blood.transform.position.ToString());
        Assert.True(blood.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void EffectsStartAtTheirPlaceAndStop()
    {
        new Scene(0);
        var particles = ParticleManager.Instance;

        particles.startMountainSmoke(10);
        particles.startCollectParticle(2);
        Assert.Equal("(0.00, 3.55, 0.00)", particles.mountainSmokeParticle.transform.position.ToString());
        // The string above rounds to two decimals, so this check pins y more exactly, to four
        // places.
        Assert.Equal(3.545f, particles.mountainSmokeParticle.transform.position.y, 4);
        Assert.True(particles.mountainSmokeParticle.isPlaying);
        Assert.Equal("(0.00, 2.00, 0.00)", particles.collectParticle.transform.position.ToString());

        particles.stopMountainSmoke();
        particles.stopCollectParticle();
        Assert.False(particles.mountainSmokeParticle.isPlaying);
        Assert.False(particles.collectParticle.isPlaying);
    }
}
