/*
 * Resolves the stone piece's collisions and records where the stone started. Scissor obstacles
 * score a point and trigger a one-second animation, and the scissor stays in place. Bonus scissors
 * score, heal and are destroyed. Other objects cost health and are destroyed. Every contact plays
 * the stone's sound. The score and Health components come from `script` in Start.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class stoneController : MonoBehaviour
{
    public Sprite original;
    public GameObject script;

    private score s;
    private Health h;
    public Text score;
    sceneReflector sr;
    public Vector3 initial_position;

    // Use this for initialization
    void Start()
    {
        // The start position is saved before anything moves the stone, and it is public so other
        // code can read it back.
        initial_position = transform.position;
        s = script.GetComponent<score>();
        h = script.GetComponent<Health>();
        sr = script.GetComponent<sceneReflector>();
    }


    // Update is called once per frame
    void Update()
    {
        // The stone turns itself off below twice the screen height in negative y, for example
        // -2160 at 1080 pixels.
        if (transform.position.y < -Screen.height * 2)
        {
            gameObject.SetActive(false);
        }
    }



    void OnCollisionEnter2D(Collision2D other)
    {
        GetComponent<AudioSource>().Play();

        // The tags are compared exactly, so any unlisted tag falls through to the health loss at
        // the end.
        if (other.gameObject.tag == "ObstacleScissor")
        {
            s.updateScore();
            StartCoroutine(dance());
        }
        else if (other.gameObject.tag == "ObtsacleStone")
        {
            h.decreaseHealth();
            Destroy(other.gameObject);
        }
        else if (other.gameObject.tag == "bonusScissor")
        {
            s.updateScore();
            h.increaseHealth();
            Destroy(other.gameObject);
        }
        else
        {

            h.decreaseHealth();
            Destroy(other.gameObject);
        }

    }

    /// <summary>
    /// Turning the animator off does not reset the sprite, so the original sprite is restored
    /// afterwards.
    /// </summary>
    IEnumerator dance()
    {
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().enabled = false;

        GetComponent<SpriteRenderer>().sprite = original;
    }

    /// <summary>
    /// This sets the same final look immediately, but a running dance will still finish its own
    /// steps later.
    /// </summary>
    public void reset()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = original;
    }
}
