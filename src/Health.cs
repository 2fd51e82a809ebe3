/*
 * Tracks a life count from 0 to 5, shows it each frame as five indicator objects, and runs the
 * end-of-game sequence when it reaches zero. Update reads health and moveEnemy every frame.
 * decreaseHealth and increaseHealth change health, while RetryButton.starting writes health and
 * the show flags directly to restart. endGame saves a new best score through the score component
 * and drops the three hand objects. After one second it shows or hides the score, retry, share and
 * carpet elements by the show flags as they stand at that moment.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;
using System.Security.Cryptography;

public class Health : MonoBehaviour                                 // to show health slider / if health go to null the player will die
{
    public bool showScore = true; //show score in the endgme
    public bool showRetry = true; //show retry button in the endgme
    public bool showShare = true; //show share button in the endgme
    public bool boxSpawn;
    public bool showCarpet = true;  // show carpet in the endgame
    public GameObject a;
    public GameObject b;
    public GameObject c;
    public GameObject d;
    public GameObject e;
    public GameObject scissor;
    public GameObject paper;
    public GameObject rock;
    public GameObject enemy;
    public GameObject box;
    public GameObject btn1;
    public GameObject btn2;
    public GameObject btn3;
    public GameObject exit;
    public GameObject shareBtn;
    public GameObject carpet;

    /// <summary>
    /// Start and RetryButton.starting both set this to 1, and increaseHealth stops it at 5.
    /// </summary>
    public int health;


    private score s;
    /// <summary>
    /// Set true at zero health and back to false by RetryButton.starting.
    /// </summary>
    public bool moveEnemy;
    public bool runOnce;
    private RetryButton rb;
    private Spawn spawnClass;
    void Start()
    {
        moveEnemy = false;
        spawnClass = box.GetComponent<Spawn>();
        s = gameObject.GetComponent<score>();
        health = 1;
     
    }
    void Update()
    {
        if (moveEnemy)  // enemy will movie fast if enemy won and end the game
        {
            if (enemy != null)
            {
                // Slides the enemy left at 1000 units per second, about 16.7 units per frame at 60
                // frames per second; enemyEntrance deactivates it once it passes minus twice the
                // screen width.
                enemy.transform.position = new Vector3(enemy.transform.position.x - (1000 * Time.deltaTime), enemy.transform.position.y, 0);
            }
        }
        if (!moveEnemy)
        {
            if (enemy != null)
            {
                // Only pins z to 0, leaving x and y where they are.
                enemy.transform.position = new Vector3(enemy.transform.position.x, enemy.transform.position.y, 0);
            }
        }
        // Each branch keeps the last indicators on in the order e, d, c, b, a; for example health
        // 3 shows c, d and e and hides a and b.
        if (health == 5)
        {
            a.gameObject.SetActive(true);
            b.gameObject.SetActive(true);
            c.gameObject.SetActive(true);
            d.gameObject.SetActive(true);
            e.gameObject.SetActive(true);
        }

        if (health == 4)
        {
            a.gameObject.SetActive(false);
            b.gameObject.SetActive(true);
            c.gameObject.SetActive(true);
            d.gameObject.SetActive(true);
            e.gameObject.SetActive(true);

        }

        if (health == 3)
        {
            a.gameObject.SetActive(false);
            b.gameObject.SetActive(false);
            c.gameObject.SetActive(true);
            d.gameObject.SetActive(true);
            e.gameObject.SetActive(true);
        }

        if (health == 2)
        {
            a.gameObject.SetActive(false);
            b.gameObject.SetActive(false);
            c.gameObject.SetActive(false);
            d.gameObject.SetActive(true);
            e.gameObject.SetActive(true);
        }
        if (health == 1)
        {
            a.gameObject.SetActive(false);
            b.gameObject.SetActive(false);
            c.gameObject.SetActive(false);
            d.gameObject.SetActive(false);
            e.gameObject.SetActive(true);
        }
        if (health == 0)
        {

            moveEnemy = true;
            a.gameObject.SetActive(false);
            b.gameObject.SetActive(false);
            c.gameObject.SetActive(false);
            d.gameObject.SetActive(false);
            e.gameObject.SetActive(false);
            StartCoroutine(endGame());


            
        }

    
  

    }

    /// <summary>
    /// No lower bound here; a value below 0 matches none of the Update branches, so the indicators
    /// keep their last state.
    /// </summary>
    public void decreaseHealth()
    {
        health -= 1;
    }

   public void increaseHealth()
    {
        // At 5 the call does nothing, so extra gains cannot push health past the five indicators.
        if (health == 5)
        {

        }
        else
        {
            health += 1;
        }
    }


    /// <summary>
    /// A missing key gives a best of 0; either way the text is built through getHighestPlayerScore.
    /// </summary>
    public void loadPlayerProgress()
    {
      
        if (PlayerPrefs.HasKey("highestScore"))
        {
            s.highestScore = PlayerPrefs.GetInt("highestScore");
            s.HighestScoreText.text = "Highest Score: " + getHighestPlayerScore().ToString();
        }
        else
        {
            s.highestScore = 0;
            s.HighestScoreText.text = "Highest Score: " + getHighestPlayerScore().ToString();
        }

    }



    void savePlayerProgress()
    {
        PlayerPrefs.SetInt("highestScore",s.highestScore);
        PlayerPrefs.Save();
    }

 /// <summary>
 /// Writes to PlayerPrefs only when the new score beats the best, so a tie or lower score leaves
 /// the stored value as it is.
 /// </summary>
 void submitNewPlayerScore(int newScore)
    {
        if (newScore > s.highestScore)
        {
            s.highestScore = newScore;
            savePlayerProgress();
        }
    }

    public int getHighestPlayerScore()
    {
        return s.highestScore;
    }

    IEnumerator endGame()                     // if health is 0 call this
    {
        showRetry = true;
        showScore = true;
        showShare = true;
        // Spawns and startAnotherRound both check this flag before doing anything, so no new round
        // begins.
        spawnClass.spawning = false;
        // Loading first means the comparison below is made against the saved best.
        loadPlayerProgress();
        submitNewPlayerScore(s.totalScore);

        if (rock != null)
            {
            // Non-kinematic with gravity scale 200 lets physics drop each object; the tilt is 10
            // degrees plus a small frame-time term, about 10.3 at 60 frames per second.
            rock.GetComponent<Rigidbody2D>().isKinematic = false;
            rock.GetComponent<Rigidbody2D>().gravityScale = 200f;
            rock.transform.Rotate(new Vector3(0, 0, 10f + 20f * Time.deltaTime));
             }

        if (paper != null)
        {
            paper.GetComponent<Rigidbody2D>().isKinematic = false;
            paper.GetComponent<Rigidbody2D>().gravityScale = 200f;
            paper.transform.Rotate(new Vector3(0, 0, 10f + 20f * Time.deltaTime));
        }

        if (scissor != null)
        {
            scissor.GetComponent<Rigidbody2D>().isKinematic = false;
            scissor.GetComponent<Rigidbody2D>().gravityScale = 200f;
            scissor.transform.Rotate(new Vector3(0, 0, 10f + 20f * Time.deltaTime));
        }

        btn1.SetActive(false);
        btn2.SetActive(false);
        btn3.SetActive(false);
        boxSpawn = true;
        showCarpet = false;

        // The flags below are read after this wait, so a RetryButton.starting call within the
        // second turns score, retry and share off and sets showCarpet back to true.
        yield return new WaitForSeconds(1);   // after one second.


        if (showScore)
        {
            s.HighestScoreText.enabled = true;
            // RetryButton.starting puts the score text back at (0, -80) with no tilt.
            s.scoreText.GetComponent<RectTransform>().anchoredPosition = new Vector3(90, -1200, 0);
            s.scoreText.GetComponent<RectTransform>().eulerAngles = new Vector3(0, 0, 20f);

        }
        else
        {
            s.HighestScoreText.enabled = false;
        }

        if(showRetry)
        {
            // The object, its RetryButton component and hideButton are toggled together so the
            // three agree.
            exit.SetActive(true);
            exit.GetComponent<RetryButton>().hideButton = false;
            exit.GetComponent<RetryButton>().enabled = true;
        }
        else
        {
            exit.SetActive(false);
            exit.GetComponent<RetryButton>().hideButton = true;
            exit.GetComponent<RetryButton>().enabled = false;
           
        }

        if(showShare)
        {
            shareBtn.SetActive(true);

        }
        else
        {
            shareBtn.SetActive(false);
        }

        if(showCarpet)
        {
            carpet.SetActive(true);

        }
        else
        {
            carpet.SetActive(false);
        }
    }
}
