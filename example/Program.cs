/*
 * Builds a Scene for the chosen skin and runs its first frame. It then drops each ball and coin
 * tag on the floor, fires blasts of four sizes while watching the camera, starts and stops the
 * particle effects, taps the no-ads button and runs the skin animation for five seconds. Time
 * moves only inside Host.Step and Host.Run, so tweens and animations advance only there.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the engine's part for one short session: builds the scene, runs its frames and delivers
/// the physics and tap events. The skin (0 to 8) is the first argument.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // A first argument that is not a number makes int.Parse throw before any scene is built.
        var skin = args.Length > 0 ? int.Parse(args[0]) : 0;
        var scene = new Scene(skin);
        scene.skins.enableSkinItems();
        // One frame runs first, so Start runs on every behaviour, PlayerController's included,
        // before the button is printed.
        Host.Step(0.02f);
        Console.WriteLine("== Title: " + scene.title.text);
        PrintNoAdsButton(scene);

        foreach (var tag in new[] { "Ball_s", "Ball_m", "Ball_l", "Ball_xl", "Coin_y" })
        {
            // Drop leaves the body at a y velocity of -4 unless the floor's collision handler
            // changes it.
            Console.WriteLine("== " + tag + " rebounds at " + scene.Drop(tag).velocity.y);
            Host.Run(0.2f);
        }

        for (var size = 0; size < 4; size++)
        {
            ParticleManager.Instance.ExploreParticle(new Vector3(size, 2, 0), size);
            ParticleManager.Instance.BloodParticle(new Vector3(size, 2, 0), size, 0.5f);
            Console.WriteLine("== Blasted balls: " + GameController.GetInstance().getBlastBallNum());
            Host.Step(0.02f);
            Console.WriteLine("== Camera shaken to " + Camera.main.transform.position);
            Host.Run(0.2f);
            Console.WriteLine("== Camera back at " + Camera.main.transform.position);
        }

        ParticleManager.Instance.startMountainSmoke(10);
        ParticleManager.Instance.startAchivementParticle(new Vector3(0, 1, 0));
        ParticleManager.Instance.startNewRecordParticle(new Vector3(0, 2, 0));
        ParticleManager.Instance.startCollectParticle(3);
        ParticleManager.Instance.startFireFlashAnimation(new Vector3(1, -4, 0));
        ParticleManager.Instance.stopMountainSmoke();
        ParticleManager.Instance.stopAchivementParticle();
        ParticleManager.Instance.stopNewRecordParticle();
        ParticleManager.Instance.stopCollectParticle();
        Console.WriteLine("== Mountain smoke playing after its stop: " + ParticleManager.Instance.mountainSmokeParticle.isPlaying);

        Console.WriteLine("== Tap on the no-ads button");
        IAPManager.Instance.BuyItem("noads");
        PrintNoAdsButton(scene);

        scene.skins.startAnimation();
        // This is 250 frames of 0.02 s.
        Host.Run(5);
        Console.WriteLine("== Skin " + skin + " scenery after 5 s:");
        // The scene made every scenery item inactive, so only the items the skin code turned on
        // are listed.
        foreach (var item in scene.scenery.FindAll(o => o.activeSelf))
        {
            Console.WriteLine("   " + item.name + " at " + item.transform.position + ", rotation " + item.transform.rotation);
        }
    }

    private static void PrintNoAdsButton(Scene scene)
    {
        Console.WriteLine("== No-ads button: " +
            (scene.player.noAdsButton.activeSelf ? "shown, " + scene.player.noAdsPriceText.text : "hidden"));
    }
}
