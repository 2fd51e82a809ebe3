/*
 * Resolves every collision of the paper piece. Each contact plays the object's own sound, and then
 * the other object's tag picks the outcome. Hitting a stone obstacle scores a point and plays a
 * one-second animation. A bonus stone scores, heals and is destroyed. Any other object costs
 * health and is destroyed. The score and Health components come from the `script` object in Start,
 * so Start must run before the first collision.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class paperController : MonoBehaviour
{
    public Sprite original;
    public GameObject script;

    private score s;
    private Health h;
    public Text score;
    sceneReflector sr;

    // Use this for initialization
    void Start()
    {
        s = script.GetComponent<score>();
        h = script.GetComponent<Health>();
        sr = script.GetComponent<sceneReflector>();
    }


    // Update is called once per frame
    void Update()
    {
        // The limit scales with screen pixels: at a height of 1080 the piece turns itself off once
        // y drops below -2160.
        if (transform.position.y < -Screen.height * 2)
        {
            gameObject.SetActive(false);
        }
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        GetComponent<AudioSource>().Play();

        // Tags must match exactly, and any tag not listed reaches the final branch.
        if (other.gameObject.tag == "ObstacleStone")
        {
            s.updateScore();
            // The stone is left in place here, unlike in every other branch.
            StartCoroutine(dance());
        }
        else if (other.gameObject.tag == "ObstaclePaper")
        {
            h.decreaseHealth();
            Destroy(other.gameObject);
        }
        else if (other.gameObject.tag == "bonusStone")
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
    /// The sprite is set back after the animator is turned off, so the piece does not keep whatever
    /// frame the animation last showed.
    /// </summary>
    IEnumerator dance()
    {
        GetComponent<Animator>().enabled = true;
        yield return new WaitForSeconds(1f);
        GetComponent<Animator>().enabled = false;

        GetComponent<SpriteRenderer>().sprite = original;
    }

    /// <summary>
    /// This restores the same end state at once, but it does not stop a dance that is already
    /// running.
    /// </summary>
    public void reset()
    {
        GetComponent<Animator>().enabled = false;
        GetComponent<SpriteRenderer>().sprite = original;
    }
}
