/*
 * Shows and animates scenery for the current skin with DOTween, picking the skin number from
 * GameController in each entry method. Awake publishes the component as a static Instance.
 * enableSkinItems saves start positions into the shared originPos fields and turns objects on.
 * startAnimation builds sequences from those positions, restartAnimation replays them, and
 * unableSkinItems turns the objects off. The calls must go in that order: the sequences read the
 * saved positions, and restart needs sequences that already exist. originPos and originPos2 hold
 * different objects for each skin. Skin 2 is not started by startAnimation; collisions in
 * QuadController call skin2Animation.
 */
using DG.Tweening;
using UnityEngine;

public class SkinAnimation : MonoBehaviour
{
    public GameObject man1;
    public GameObject man2;
    public GameObject rock1;
    public GameObject rock2;
    public GameObject tree;
    public GameObject boat;
    public GameObject boat2;
    public GameObject island;
    private Sequence rock2Seq;
    /// <summary>
    /// True while a skin 2 rock sequence runs, so a hit during it starts no second one.
    /// </summary>
    private bool playing;
    /// <summary>
    /// Start position saved for the current skin: rock1, boat is in originPos2, dragon1, orang,
    /// camel or cobweb.
    /// </summary>
    private Vector3 originPos;
    /// <summary>
    /// Second saved position: rock2, boat, dragon2 or spider, depending on the skin.
    /// </summary>
    private Vector3 originPos2;
    /// <summary>
    /// Start position of boat2, used only by skin 1.
    /// </summary>
    private Vector3 originPos3;
    /// <summary>
    /// Saved tree or egg rotation; it is only written to the log.
    /// </summary>
    private Quaternion originRot;
    private Sequence rock1Seq;
    private Sequence treeSeq;
    /// <summary>
    /// Seconds for each boat leg and each boat pause.
    /// </summary>
    public int boatTime = 60;
    private Sequence boatSeq;
    private Sequence boatSeq2;
    public GameObject dragon1;
    public GameObject dragon2;
    public GameObject terron;
    public GameObject egg;
    public int dragon1Time = 6;
    public int dragon2Time = 8;
    private Sequence dragon1Seq;
    private Sequence dragon2Seq;
    private Sequence eggSeq;
    public GameObject orang;
    public GameObject bush;
    public int orangTime = 2;
    private Sequence orangSeq;
    public GameObject pyramid;
    public GameObject camel;
    public int camelTime = 100;
    private Sequence camelSeq1;
    public GameObject spider;
    public GameObject cobweb;
    public int spiderTime = 2;
    public int cobwebTime = 5;
    private Sequence spiderSeq;
    private Sequence cobwebSeq;
    /// <summary>
    /// Prefix for the skin 2 log lines.
    /// </summary>
    private string TAG = "animation";
    public GameObject castle;
    public ParticleSystem batCloudParticle;

    /// <summary>
    /// Set in Awake; if several exist, the last one to wake is kept.
    /// </summary>
    public static SkinAnimation Instance { get; set; }

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
    }


    /// <summary>
    /// Skin 0 and any number outside 0 to 7 turn nothing on.
    /// </summary>
    public void enableSkinItems()
    {
        var skin = GameController.GetInstance().getCurrentSkin();
        switch (skin)
        {
            case 0:
                break;
            case 1:
                enableSkin1Items();
                break;
            case 2:
                enableSkin2Items();
                break;
            case 3:
                enableSkin3Items();
                break;
            case 4:
                enableSkin4Items();
                break;
            case 5:
                enableSkin5Items();
                break;
            case 6:
                enableSkin6Items();
                break;
            case  7:
                enableSkin7Items();
                break;
        }
    }

    public void unableSkinItems()
    {
        var skin = GameController.GetInstance().getCurrentSkin();
        switch (skin)
        {
            case 0:
                break;
            case 1:
                unableSkin1Items();
                break;
            case 2:
                unableSkin2Items();
                break;
            case 3:
                unableSkin3Items();
                break;
            case 4:
                unableSkin4Items();
                break;
            case 5:
                unableSkin5Items();
                break;
            case 6:
                unableSkin6Items();
                break;
            case  7:
                unableSkin7Items();
                break;
        }
    }

    /// <summary>
    /// Skin 2 is skipped here because its animation runs on each "Ball_xl" hit instead of looping.
    /// </summary>
    public void startAnimation()
    {
        var skin = GameController.GetInstance().getCurrentSkin();
        switch (skin)
        {
            case 0:
                break;
            case 1:
                skin1Animation();
                break;
            case 2:
                break;
            case 3:
                skin3Animation();
                break;
            case 4:
                skin4Animation();
                break;
            case 5:
                skin5Animation();
                break;
            case 6:
                skin6Animation();
                break;
            case  7:
                skin7Animation();
                break;
        }
    }

    public void FixedUpdate()
    {
    }

    /// <summary>
    /// One run takes 3.16 s: four 0.5 s moves (rock1 up 0.3, rock2 up 0.3, rock1 down, rock2 down),
    /// two 0.08 s shakes after each fall, and a 1 s pause.
    /// </summary>
    public void skin2Animation()
    {
        Debug.Log(TAG + " " + playing);
        if (!playing)
        {
            playing = true;
            rock1Seq = DOTween.Sequence();
            // Targets are absolute heights from the positions saved by enableSkin2Items, so the
            // rocks land at their start height every time.
            rock1Seq.Append(rock1.transform.DOMoveY(originPos.y + 0.3f, 0.5f).SetEase(Ease.OutSine));
            rock1Seq.Append(rock2.transform.DOMoveY(originPos2.y + 0.3f, 0.5f).SetEase(Ease.OutSine));
            rock1Seq.Append(rock1.transform.DOMoveY(originPos.y, 0.5f).SetEase(Ease.OutBack));
            rock1Seq.Append(rock1.transform.DOShakeRotation(0.08f, new Vector3(0, 0, 10), 10, 90, true));
            rock1Seq.Append(rock2.transform.DOMoveY(originPos2.y, 0.5f).SetEase(Ease.OutBack));
            rock1Seq.Append(rock2.transform.DOShakeRotation(0.08f, new Vector3(0, 0, 10), 10, 90, true));
            rock1Seq.AppendInterval(1);
            {
                // At the end the flag is cleared and the sequence killed, so the next hit builds a
                // new one.
                rock1Seq.AppendCallback(() =>
                {
                    playing = false;
                    rock1Seq.Kill();
                    Debug.Log(TAG + " callback" + playing);
                });
            }
        }
    }

    public void enableSkin2Items()
    {
        // Saved before the rocks are shown; skin2Animation needs these heights.
        originPos = rock1.transform.position;
        originPos2 = rock2.transform.position;
        man1.SetActive(true);
        man2.SetActive(true);
        rock1.SetActive(true);
        rock2.SetActive(true);
    }

    public void unableSkin2Items()
    {
        man1.SetActive(false);
        man2.SetActive(false);
        rock1.SetActive(false);
        rock2.SetActive(false);
    }

    /// <summary>
    /// Each case calls Restart on sequences that startAnimation builds; if startAnimation has not
    /// run for that skin, the fields are null and the call throws. Skin 7 has no case because its
    /// effect is a particle, not a sequence.
    /// </summary>
    public void restartAnimation()
    {
        Debug.Log("restart Animation");
        var skin = GameController.GetInstance().getCurrentSkin();
        switch (skin)
        {
            case 0:
                break;
            case 1:
                treeSeq.Restart();
                boatSeq.Restart();
                boatSeq2.Restart();
                break;
            case 2:
                rock1Seq.Restart();
                break;
            case 3:
                camelSeq1.Restart();
                break;
            case 4:
                dragon1Seq.Restart();
                dragon2Seq.Restart();
                eggSeq.Restart();
                break;
            case 5:
                orangSeq.Restart();
                break;
            case 6:
                cobwebSeq.Restart();
                spiderSeq.Restart();
                break;
        }
    }


    //skin1
    public void skin1Animation()
    {
        // The tree swings to +15 and then -15 degrees on Z, 15 s each, so one swing cycle takes 30
        // s and loops forever.
        treeSeq = DOTween.Sequence();
        Debug.Log("orign rot " + originRot);
        treeSeq.Append(tree.transform.DORotate(new Vector3(0, 0, 15), 15, RotateMode.Fast));
        treeSeq.Append(tree.transform.DORotate(new Vector3(0, 0, -15), 15, RotateMode.Fast));
        treeSeq.SetLoops(-1);

        boatSeq = DOTween.Sequence();
        // The boat moves to the mirrored X, for example from x 4 to -4, over boatTime (60 s by
        // default). SetDelay holds the return trip for another boatTime.
        boatSeq.Append(boat.transform.DOMoveX(-originPos2.x, boatTime));
        boatSeq.Append(boat.transform.DOMoveX(originPos2.x, boatTime).SetDelay(boatTime));
        boatSeq.SetLoops(-1);


        boatSeq2 = DOTween.Sequence();
        boatSeq2.Append(boat2.transform.DOMoveX(-originPos3.x, boatTime));
        boatSeq2.Append(boat2.transform.DOMoveX(originPos3.x, boatTime).SetDelay(boatTime));
        boatSeq.AppendInterval(boatTime);
        // Delays each of boat2's loops by boatTime, as boatSeq waits boatTime at its end, so both
        // loops take 4 boatTime and the two boats do not move in step.
        boatSeq2.SetDelay(boatTime);
        boatSeq2.SetLoops(-1);
    }

    public void enableSkin1Items()
    {
        // The tree rotation is saved but only logged. The two boat positions become the ends of
        // the boat trips.
        originRot = tree.transform.rotation;
        originPos2 = boat.transform.position;
        originPos3 = boat2.transform.position;
        island.SetActive(true);
        boat.SetActive(true);
        boat2.SetActive(true);
    }

    public void unableSkin1Items()
    {
        island.SetActive(false);
        boat.SetActive(false);
        boat2.SetActive(false);
    }

    //skin4
    public void skin4Animation()
    {
        eggSeq = DOTween.Sequence();
        Debug.Log("orign rot " + originRot);
        // The egg shakes for 1 s and then rests 5 s, a 6 s cycle.
        eggSeq.Append(egg.transform.DOShakeRotation(1, new Vector3(0, 0, 50), 10, 90, true));
        eggSeq.AppendInterval(5);
        eggSeq.SetLoops(-1);

        dragon1Seq = DOTween.Sequence();
        // Dragon1 flies to its mirrored X in dragon1Time and turns on Y in 0.1 s, then flies back.
        // That makes 12.2 s per loop, against 16.2 s for dragon2 at 8 s, so the two drift out of
        // step.
        dragon1Seq.Append(dragon1.transform.DOMoveX(-originPos.x, dragon1Time));
        dragon1Seq.Append(dragon1.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        dragon1Seq.Append(dragon1.transform.DOMoveX(originPos.x, dragon1Time));
        dragon1Seq.Append(dragon1.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        dragon1Seq.SetLoops(-1);

        dragon2Seq = DOTween.Sequence();
        dragon2Seq.Append(dragon2.transform.DOMoveX(-originPos2.x, dragon2Time));
        dragon2Seq.Append(dragon2.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        dragon2Seq.Append(dragon2.transform.DOMoveX(originPos2.x, dragon2Time));
        dragon2Seq.Append(dragon2.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        dragon2Seq.SetLoops(-1);
    }

    public void enableSkin4Items()
    {
        originRot = egg.transform.rotation;
        originPos = dragon1.transform.position;
        originPos2 = dragon2.transform.position;
        dragon1.SetActive(true);
        dragon2.SetActive(true);
        terron.SetActive(true);
        egg.SetActive(true);
    }

    public void unableSkin4Items()
    {
        dragon1.SetActive(false);
        dragon2.SetActive(false);
        terron.SetActive(false);
        egg.SetActive(false);
    }

    //skin5
    public void skin5Animation()
    {
        orangSeq = DOTween.Sequence();
        // The orang drops to world y 0 in orangTime seconds, waits 5 s, and springs back in 1 s
        // with an elastic ease. A 10 s pause follows, giving an 18 s loop at the default of 2.
        orangSeq.Append(orang.transform.DOMoveY(0, orangTime).SetEase(Ease.InCirc));
        orangSeq.Append(orang.transform.DOMoveY(originPos.y, 1).SetDelay(5).SetEase(Ease.InElastic, 0.5f, 1.5f));
        orangSeq.AppendInterval(10);
        orangSeq.SetLoops(-1);
    }

    public void enableSkin5Items()
    {
        originPos = orang.transform.position;
        orang.SetActive(true);
        bush.SetActive(true);
    }

    public void unableSkin5Items()
    {
        orang.SetActive(false);
        bush.SetActive(false);
    }

    //camel
    public void skin3Animation()
    {
        camelSeq1 = DOTween.Sequence();
        // The camel crosses to the mirrored X in camelTime (100 s by default), turns, and comes
        // back, so one loop takes 200.2 s.
        camelSeq1.Append(camel.transform.DOMoveX(-originPos.x, camelTime));
        camelSeq1.Append(camel.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        camelSeq1.Append(camel.transform.DOMoveX(originPos.x, camelTime));
        camelSeq1.Append(camel.transform.DORotate(new Vector3(0, 180, 0), 0.1f, RotateMode.Fast));
        camelSeq1.SetLoops(-1);
    }

    public void enableSkin3Items()
    {
        originPos = camel.transform.position;
        pyramid.SetActive(true);
        camel.SetActive(true);
    }

    public void unableSkin3Items()
    {
        pyramid.SetActive(false);
        camel.SetActive(false);
    }

    public void skin6Animation()
    {
        cobwebSeq = DOTween.Sequence();
        // The web lowers to 57 percent of its start height, for example from y 5 to 2.85. It plays
        // once with no loop, and is kept so that restartAnimation can replay it.
        cobwebSeq.Append(cobweb.transform.DOMoveY(originPos.y * 0.57f, cobwebTime).SetDelay(1f));
        cobwebSeq.SetAutoKill(false);


        // The spider drops to a third of its start height, for example from y 6 to 2, with a
        // bounce. It waits spiderTime and climbs back.
        spiderSeq = DOTween.Sequence();
        spiderSeq.Append(spider.transform.DOMoveY(
            originPos2.y / 3f, spiderTime).SetEase(Ease.OutBounce));
        spiderSeq.Append(spider.transform.DOMoveY(originPos2.y, spiderTime).SetDelay(spiderTime)
            .SetEase(Ease.InBounce));
        // The spider starts cobwebTime seconds late, while the web is still lowering.
        spiderSeq.SetDelay(cobwebTime);
        spiderSeq.SetLoops(-1);
    }


    public void enableSkin6Items()
    {
        // Saved before showing; skin6Animation takes its target heights as fractions of these.
        originPos = cobweb.transform.position;
        originPos2 = spider.transform.position;
        spider.SetActive(true);
        cobweb.SetActive(true);
    }

    public void unableSkin6Items()
    {
        spider.SetActive(false);
        cobweb.SetActive(false);
    }


    public void skin7Animation()
    {
        // Each call makes a new copy of the particle system, so starting skin 7 twice plays two
        // clouds.
        var p = Instantiate(batCloudParticle);
        p.Play();
    }

    public void enableSkin7Items()
    {
        // Skin 7 saves no position because its animation does not move any object.
        castle.SetActive(true);
    }

    public void unableSkin7Items()
    {
        castle.SetActive(false);
    }
}
