/*
 * Scene-wide effects helper reached through the static Instance set in Awake. Ball explosions and
 * blood splashes instantiate new copies of prefab particle systems, chosen by size tag and by the
 * current skin from GameController. Smoke, mountain smoke, achievement, record, collect and
 * fire-flash effects instead reuse single assigned systems, which are moved and replayed.
 * Explosions and smoke also shake the camera through the PlayerController on the object named
 * Player, and each explosion adds one to GameController's blast ball count.
 */
using UnityEngine;

public class ParticleManager : MonoBehaviour
{
    public static ParticleManager Instance { get; set; }

    //blood of ball
    public ParticleSystem[] particleBlood;

    //----------------------------ball paint------------------------------
    //dead,light,dark
    public ParticleSystem particleExploreDarkL;
    public ParticleSystem particleExploreLightL;

    //dead,light,dark
    public ParticleSystem particleExploreDarkM;
    public ParticleSystem particleExploreLightM;

    //dead,light,dark
    public ParticleSystem particleExploreDarkS;
    public ParticleSystem particleExploreLightS;
    public ParticleSystem particleExploreYellowL;

    public ParticleSystem particleExploreYellowM;

    public ParticleSystem particleExploreYellowS;
    public ParticleSystem particleExploreBlueL;

    public ParticleSystem particleExploreBlueM;

    public ParticleSystem particleExploreBlueS;
    public ParticleSystem particleExploreOrangeL;

    public ParticleSystem particleExploreOrangeM;

    public ParticleSystem particleExploreOrangeS;
    public ParticleSystem particleExplorePurpleL;

    public ParticleSystem particleExplorePurpleM;

    public ParticleSystem particleExplorePurpleS;
    public ParticleSystem ParticleSmoke;
    public ParticleSystem particleFireFlash;
    public ParticleSystem[] particlePaints;
    public ParticleSystem mountainSmokeParticle;
    public ParticleSystem achivementParticle;
    public ParticleSystem newRecordParticle;

    public ParticleSystem collectParticle;
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Spawns the blood copy for index tag and lowers it by half of scaleY, so with pos.y 2 and
    /// scaleY 1 it appears at y 1.5. tag must be a valid index into particleBlood.
    /// </summary>
    public void BloodParticle(Vector3 pos,int tag,float scaleY)
    {
        Vector3 newPos = new Vector3(pos.x, pos.y - scaleY/2, pos.z);
        ParticleSystem particle =Instantiate(particleBlood[tag]);
        particle.transform.position = newPos;
        particle.Play();
    }

    /// <summary>
    /// Size tag 0 picks the small variant, 1 or 2 the medium one, and any other value the large
    /// one.
    /// </summary>
    public void ExploreParticle(Vector3 pos,int tag)
    {
        ParticleSystem particle;
        int skin = GameController.GetInstance().getCurrentSkin();
        // Skins 4 to 7 use a random colour: Random.Range(0, 4) gives an int from 0 to 3, mapping
        // to orange, purple, blue and yellow in that order. For example, tag 1 with roll 2 spawns
        // particleExploreBlueM. Other skins use the dark variant.
        if (skin == 4 || skin == 5 || skin == 6 || skin == 7)
        {
            int random = Random.Range(0, 4);
            if (tag == 0)
            {
                if (random == 0)
                {
                    particle = Instantiate(particleExploreOrangeS);
                }
                else if (random == 1)
                {
                    particle = Instantiate(particleExplorePurpleS);
                }
                else if (random == 2)
                {
                    particle = Instantiate(particleExploreBlueS);
                }
                else
                {
                    particle = Instantiate(particleExploreYellowS);
                }
                
            }
            else if (tag == 1 || tag == 2)
            {
                if (random == 0)
                {
                    particle = Instantiate(particleExploreOrangeM);
                }
                else if (random == 1)
                {
                    particle = Instantiate(particleExplorePurpleM);
                }
                else if (random == 2)
                {
                    particle = Instantiate(particleExploreBlueM);
                }
                else
                {
                    particle = Instantiate(particleExploreYellowM);
                }
            }
            else
            {
                if (random == 0)
                {
                    particle = Instantiate(particleExploreOrangeL);
                }
                else if (random == 1)
                {
                    particle = Instantiate(particleExplorePurpleL);
                }
                else if (random == 2)
                {
                    particle = Instantiate(particleExploreBlueL);
                }
                else
                {
                    particle = Instantiate(particleExploreYellowL);
                }
            }
            
        }
        else if (tag == 0)
        {
            particle = Instantiate(particleExploreDarkS);
        }
        else if (tag == 1 || tag == 2)
        {
            particle = Instantiate(particleExploreDarkM);
        }
        else
        {
            particle = Instantiate(particleExploreDarkL);
        }

        // Skin 8 adds a paint splash on top of the dark explosion, picking index 0 to 7, so
        // particlePaints needs at least eight entries.
        if (skin == 8)
        {
            int paintRandom = Random.Range(0, 8);
            startPaintParticle(pos,tag,paintRandom);
        }

        particle.transform.position = pos;
        particle.Play();
        // Counts the blast and shakes the camera for every explosion, whichever skin was used.
        GameController.GetInstance().addBlastBallNum(1);
        Debug.Log("+++++++++++ " + GameController.GetInstance().getBlastBallNum());
        GameObject.Find("Player").GetComponent<PlayerController>().CameraShake(0.1f, 0.03f);
    }

    /// <summary>
    /// Widens the splash in x and z only: medium tags add 0.5 and all tags other than 0 and the
    /// medium ones add 1. A unit scale thus becomes 1.5 or 2 in those axes, while y stays 1.
    /// </summary>
    private void startPaintParticle(Vector3 pos,int tag,int random)
    {
        ParticleSystem particle = Instantiate(particlePaints[random]);
        particle.transform.position = pos;
        if (tag == 0)
        {
            
        }
        else if (tag == 1 || tag == 2)
        {
            particle.transform.localScale += new Vector3(0.5f, 0, 0.5f);
        }
        else
        {
            particle.transform.localScale += new Vector3(1, 0, 1);
        }
        particle.Play();
    }

    /// <summary>
    /// Places the shared emitter at 0.3545 of screenHeight, for example y 3.545 for a height of 10;
    /// calling again moves and restarts the same system.
    /// </summary>
    public void startMountainSmoke(float screenHeight)
    {
        mountainSmokeParticle.transform.position = new Vector3(0,screenHeight*0.3545f,0);
        mountainSmokeParticle.Play();
    }

    public void stopMountainSmoke()
    {
        mountainSmokeParticle.Stop();  
    }

    /// <summary>
    /// This and the other start/stop pairs below each drive one assigned system, so a second start
    /// moves the running effect rather than adding another.
    /// </summary>
    public void startAchivementParticle(Vector3 pos)
    {
        achivementParticle.transform.position = pos;
        achivementParticle.Play();
    }

    public void stopAchivementParticle()
    {
        achivementParticle.Stop();
    }

    public void startNewRecordParticle(Vector3 pos)
    {
        newRecordParticle.transform.position = pos;
        newRecordParticle.Play();
    }

    public void stopNewRecordParticle()
    {
        newRecordParticle.Stop();
    }

    /// <summary>
    /// Always centred at x 0 and z 0; only the height varies.
    /// </summary>
    public void startCollectParticle(float posY)
    {
        collectParticle.transform.position = new Vector3(0,posY,0);
        collectParticle.Play();
    }

    public void stopCollectParticle()
    {
        collectParticle.Stop();
    }

    /// <summary>
    /// Kills any DOTween tweens on the main camera transform before starting a new shake; the 2D
    /// position is placed at z 0.
    /// </summary>
    public void SmokeParticle(Vector2 pos)
    {
        DG.Tweening.DOTween.Kill(Camera.main.transform);
        GameObject.Find("Player").GetComponent<PlayerController>().CameraShake(0.1f, 0.04f);
        ParticleSmoke.transform.position = new Vector3(pos.x,pos.y,0);
        ParticleSmoke.Play();
    }

    /// <summary>
    /// Unlike the explosion methods, this neither shakes the camera nor spawns a copy.
    /// </summary>
    public void startFireFlashAnimation(Vector3 pos)
    {
        particleFireFlash.transform.position = pos;
        particleFireFlash.Play();
    }
    
    
}
