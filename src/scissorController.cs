/*
 * Resolves the scissor piece's collisions the same way the paper piece does. Paper obstacles score
 * a point and are left in place. Bonus papers score, heal and are destroyed. Every other object
 * costs health and is destroyed. A sound plays on every contact, but no animation runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class scissorController : MonoBehaviour
{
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


    void Update()
    {
        // This is the same screen-scaled drop limit the other pieces use.
        if (transform.position.y < -Screen.height * 2)
        {
            gameObject.SetActive(false);
        }
    }


    void OnCollisionEnter2D(Collision2D other)
    {
        GetComponent<AudioSource>().Play();

        // Only the listed tags escape the health loss in the final branch.
        if (other.gameObject.tag == "ObstaclePaper")
        {
            s.updateScore();
        }
        else if (other.gameObject.tag == "ObstacleScissor")
        {
            h.decreaseHealth();
            Destroy(other.gameObject);
        }
        else if (other.gameObject.tag == "bonusPaper")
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
}
