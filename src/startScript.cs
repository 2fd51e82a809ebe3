/*
 * Moves from the title screen into play when this object is clicked. It hides the title, share
 * button and high-score text, then shows the playing pieces, controls, health, enemy and carpet.
 * Last, it switches itself off.
 */
using UnityEngine;
using UnityEngine.UI;

public class startScript : MonoBehaviour
{
    public GameObject title;
    public GameObject stone;
    public GameObject Box;
    public GameObject bottons;
    public GameObject health;
    public GameObject enemy;
    public GameObject shareBtn;
    public GameObject carpet;
    public Text highScore;
    // Use this for initialization
    void Start()
    {

    }

    void OnMouseDown()
    {
        starting();
    }

    public void starting()
    {
        // PlayClipAtPoint uses a temporary source, so the clip keeps playing after this object is
        // deactivated below.
        AudioSource.PlayClipAtPoint(GetComponent<AudioSource>().clip, transform.position);
        shareBtn.SetActive(false);
        title.SetActive(false);
        stone.SetActive(true);
        Box.SetActive(true);
        carpet.SetActive(true);
        bottons.SetActive(true);
        health.gameObject.SetActive(true);
        enemy.SetActive(true);
        highScore.enabled = false;
        // Once inactive, this object cannot be clicked again until other code turns it back on.
        gameObject.SetActive(false);
    }
}
