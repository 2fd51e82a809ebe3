 /*
  * Restarts a round after game over. A click goes through Ads.showAd, which calls starting either
  * at once or after a video. starting undoes what Health.endGame changed: it resets score, life
  * and the show flags, puts the three hand objects back with physics frozen, and restores the
  * score text and buttons. It then reruns the enemy entrance and asks Spawn for a new round.
  * starting relies on Start having found the score and Health components on _script.
  */
 using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RetryButton : MonoBehaviour
{

    public GameObject stone;
    public GameObject paper;
    public GameObject scissor;
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject enemy;
    public GameObject carpet;
    public Text highScore;
    public Text totalScore;           
    public bool hideButton;
   
    private bool clicked;
    private Health h;
    private int count;
    private score sc;
    private Spawn s;
    private Ads ad;
    void Start()
    {
        sc = GameObject.Find("_script").GetComponent<score>();
        h = GameObject.Find("_script").GetComponent<Health>();
        ad = (Ads)FindObjectOfType(typeof(Ads));

    }

    void Update()
    {

    }

    void OnMouseDown()
    {
        // The restart does not happen here; Ads.showAd calls starting at once or from its ad
        // result callback.
        ad.showAd();
    }


    public void starting()
    {
        s = GameObject.Find("Box").GetComponent<Spawn>();
        sc.totalScore = 0;
        h.showScore = false;
        totalScore.text = string.Empty;  
        h.showRetry = false;

        h.showShare = false;
        h.moveEnemy = false;
        h.health = 1;

        stone.SetActive(true);
        h.showCarpet = true;
        paper.SetActive(false);
        scissor.SetActive(false);

        // All three hand objects go to the stone's initial_position, and only the stone stays
        // active.
        stone.transform.position = stone.GetComponent<stoneController>().initial_position;
        // Kinematic with zero gravity reverses the fall set up in Health.endGame.
        stone.GetComponent<Rigidbody2D>().isKinematic = true;
        stone.GetComponent<Rigidbody2D>().gravityScale = 0;
        stone.transform.localRotation = Quaternion.Euler(0, 0, 0);

        paper.transform.position = stone.GetComponent<stoneController>().initial_position;
        paper.GetComponent<Rigidbody2D>().isKinematic = true;
        paper.GetComponent<Rigidbody2D>().gravityScale = 0;
        paper.transform.localRotation = Quaternion.Euler(0, 0, 0);

        scissor.transform.position = stone.GetComponent<stoneController>().initial_position;
        scissor.GetComponent<Rigidbody2D>().isKinematic = true;
        scissor.GetComponent<Rigidbody2D>().gravityScale = 0;
        scissor.transform.localRotation = Quaternion.Euler(0, 0, 0);

        sc.HighestScoreText.enabled = true;
        sc.scoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, -80f, 0);
        sc.scoreText.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 0f);

        btn1.SetActive(true);
        btn2.SetActive(true);
        btn3.SetActive(true);

        // btn1 at alpha 0.6 and the others at 0.9 match the look changeSprite gives a chosen
        // button and its two siblings.
        Color spriteColor = btn1.GetComponent<SpriteRenderer>().color;
        spriteColor.a = 0.6f;
        btn1.GetComponent<SpriteRenderer>().color = spriteColor;

        Color spriteColor2 = btn2.GetComponent<SpriteRenderer>().color;
        spriteColor2.a = 0.9f;
        btn2.GetComponent<SpriteRenderer>().color = spriteColor2;
        // btn3 takes btn2's whole color, RGB included.
        btn3.GetComponent<SpriteRenderer>().color = spriteColor2;

        enemy.SetActive(true);
        enemy.transform.position = new Vector3(0, 0, 0);
        enemy.transform.localRotation = Quaternion.Euler(0, 180, 0);
        // Two seconds later the enemy starts moving right from x 0 until it reaches 450.
        enemy.GetComponent<enemyEntrance>().StartCoroutine(enemy.GetComponent<enemyEntrance>().waitToMove());

        s.spawning = true;
        // status is 1 while startAnotherRound is still running, so the speed reset and new round
        // are skipped if one is under way; otherwise speeds return to 500.
        if (s.status != 1)
        {
            s.obstacles[0].gameObject.GetComponent<ObstacleMovement>().speed = 500;
            s.obstacles[1].gameObject.GetComponent<ObstacleMovement>().speed = 500;
            s.obstacles[2].gameObject.GetComponent<ObstacleMovement>().speed = 500;

            s.obstacles[0].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;
            s.obstacles[1].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;
            s.obstacles[2].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;

            s.StartCoroutine(s.startAnotherRound());
        }

    }
    IEnumerator waitAndStart()
    {
        gameObject.SetActive(false);
        yield return new WaitForSeconds(2);
        starting();
    }
}
