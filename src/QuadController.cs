/*
 * Sets a ball's upward speed when it hits this object, from the ball's size tag: 5.5, 6, 7 or 8
 * for "Ball_s" to "Ball_xl". Horizontal speed is kept. Every contact that is not a coin makes
 * smoke and a hit sound. An "Ball_xl" hit on skin 2 also starts the skin's rock animation.
 */
using UnityEngine;

public class QuadController : MonoBehaviour {
    // Use this for initialization
    void Start () {
    }
    
    // Update is called once per frame
    void Update () {
		
	}


    void OnCollisionEnter2D(Collision2D coll)
    {

        // Velocity is a struct, so vel is a copy; the tag branches change only this copy until it
        // is written back at the end.
        var vel = coll.gameObject.GetComponent<Rigidbody2D>().velocity;
        if (coll.gameObject.tag == "Ball_s")
        {
            vel.y = 5.5f;
        }

        else if(coll.gameObject.tag == "Ball_m")
        {
           vel.y= 6.0f;
        }

        else if(coll.gameObject.tag == "Ball_l")
        {
          vel.y = 7.0f;
        }

        else if(coll.gameObject.tag == "Ball_xl")
        {
           vel.y= 8.0f;
            var skin = GameController.GetInstance().getCurrentSkin();

            if (skin == 2)
            {
                SkinAnimation.Instance.skin2Animation();
            }
        }

        // Coin tags are left out, so coins make no smoke or sound. Any other tag, untagged
        // included, gets both once per contact point.
        if (coll.gameObject.tag != "Coin_y" && coll.gameObject.tag != "Coin_b" &&
            coll.gameObject.tag != "Coin_p" && coll.gameObject.tag != "Coin_r")
        {
            foreach(var c in coll.contacts)
            {
                ParticleManager.Instance.SmokeParticle(c.point);
                AudioManager.Instance.hitAudio();

            }
        }




        // Written back for every tag. An unmatched tag, such as a coin, gets its own velocity back
        // unchanged.
        coll.gameObject.GetComponent<Rigidbody2D>().velocity = vel;
    }

}
