/*
 * Creates the objects the game's scripts look up, in an order that matters. The previous scene is
 * cleared and the skin saved before any component exists. Each AddComponent runs Awake at once,
 * while Start waits for the first Host.Step. Reflection fills every public ParticleSystem or
 * GameObject field declared on ParticleManager and SkinAnimation, so such fields need no edit
 * here. Drop then stands in for the physics engine by messaging the floor.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the scene that the game's scripts expect, wired as the editor would wire it.
/// Creating one drops the scene before it.
/// </summary>
public class Scene
{
    public PlayerController player;
    public QuadController floor;
    public SkinAnimation skins;
    public Text title;
    public readonly List<GameObject> scenery = new List<GameObject>();

    /// <summary>
    /// DeclaredOnly keeps out inherited fields: without it, Component's public gameObject field
    /// would match the GameObject loop below and be replaced by a new object.
    /// </summary>
    private const BindingFlags declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;

    /// <summary>
    /// These are start positions by field name; fields not listed here get (3, 2, 0).
    /// </summary>
    private static readonly Dictionary<string, Vector3> places = new Dictionary<string, Vector3>
    {
        ["rock1"] = new Vector3(-1.5f, -3, 0), ["rock2"] = new Vector3(1.5f, -3.2f, 0),
        ["boat"] = new Vector3(4, -1, 0), ["boat2"] = new Vector3(-5, -1.5f, 0),
        ["dragon1"] = new Vector3(-6, 3, 0), ["dragon2"] = new Vector3(5, 4, 0),
        ["camel"] = new Vector3(-4, -2, 0), ["orang"] = new Vector3(1, 4, 0),
        ["cobweb"] = new Vector3(-2, 5, 0), ["spider"] = new Vector3(2, 6, 0)
    };

    /// <summary>
    /// The skin is saved as the player's choice, as the skins screen would save it.
    /// </summary>
    public Scene(int skin)
    {
        // Clearing also makes DOTween's next Play find its runner gone and drop the old tweens.
        Host.Clear();
        PlayerPrefs.SetInt("currentSkin", skin);
        // The tag is how Camera.main finds this camera.
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        new GameObject("LanguageManager").AddComponent<LanguageManager>();

        player = new GameObject("Player").AddComponent<PlayerController>();
        player.noAdsButton = new GameObject("NoAdsButton");
        // The button stays hidden until PlayerController.updateNoAdsButton shows it.
        player.noAdsButton.SetActive(false);
        player.noAdsPriceText = player.noAdsButton.AddComponent<Text>();
        new GameObject("IAPManager").AddComponent<IAPManager>();

        var audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        // This is set after AddComponent, whose Awake here only records Instance.
        audio.audioSource = audio.gameObject.AddComponent<AudioSource>();
        audio.hitClip = new AudioClip { name = "hit" };

        var particles = new GameObject("ParticleManager").AddComponent<ParticleManager>();
        foreach (var field in typeof(ParticleManager).GetFields(declared).Where(f => f.FieldType == typeof(ParticleSystem)))
        {
            field.SetValue(particles, Particle(field.Name));
        }
        // The systems are named blood0 to blood3 and paint0 to paint7.
        particles.particleBlood = Enumerable.Range(0, 4).Select(i => Particle("blood" + i)).ToArray();
        particles.particlePaints = Enumerable.Range(0, 8).Select(i => Particle("paint" + i)).ToArray();

        skins = new GameObject("SkinAnimation").AddComponent<SkinAnimation>();
        foreach (var field in typeof(SkinAnimation).GetFields(declared).Where(f => f.FieldType == typeof(GameObject)))
        {
            var item = new GameObject(field.Name);
            item.transform.position = places.TryGetValue(field.Name, out var place) ? place : new Vector3(3, 2, 0);
            item.SetActive(false);
            field.SetValue(skins, item);
            scenery.Add(item);
        }
        // This is a ParticleSystem field, so the GameObject loop above skips it.
        skins.batCloudParticle = Particle("batCloud");

        floor = new GameObject("Floor").AddComponent<QuadController>();
        title = new GameObject("Title").AddComponent<Text>();
        title.gameObject.AddComponent<LocalizationText>().key = "BestScore";
        new GameObject("JavaCallBradge").AddComponent<JavaCallBradge>();
    }

    private static ParticleSystem Particle(string name)
    {
        return new GameObject(name).AddComponent<ParticleSystem>();
    }

    /// <summary>
    /// A body of this tag falls on the floor, as the physics engine delivers it: one contact point.
    /// </summary>
    public Rigidbody2D Drop(string tag)
    {
        var body = new GameObject(tag) { tag = tag }.AddComponent<Rigidbody2D>();
        body.velocity = new Vector2(0.5f, -4);
        // Every floor component with a one-parameter OnCollisionEnter2D gets the hit, with its
        // contact at (0.5, -4.5).
        floor.gameObject.SendMessage("OnCollisionEnter2D",
            new Collision2D(body.gameObject, new ContactPoint2D(new Vector2(0.5f, -4.5f))));
        return body;
    }
}
