/*
 * Counts points. Each updateScore call adds one and writes the total, with a leading space, to
 * scoreText. On every third point it sets run to false on the MileStone found on this object.
 * Start has to run first to set ms and reset the total.
 */
using UnityEngine;
using UnityEngine.UI;

public class score : MonoBehaviour
{
    public int totalScore;
	public int highestScore;
    private int temp;

    public Text scoreText;
    public Text HighestScoreText;

    //Obstacle movement
    private ObstacleMovement om;
    public GameObject spawner;

    private int status;
    sceneReflector sr;

    MileStone ms;
    Spawn spawn;


    // Use this for initialization
    void Start()
    {
        status = 1;
        om = (ObstacleMovement)FindObjectOfType(typeof(ObstacleMovement));
        sr = GetComponent<sceneReflector>();
        ms = GetComponent<MileStone>();
        totalScore = 0;
    }


    void FixedUpdate()
    {
    }


    public void updateScore()
    {
        totalScore = totalScore + 1;

        scoreText.text = " " + totalScore;

        // The totals 3, 6 and 9 clear run, while 4 and 5 leave it alone.
        if (totalScore % 3 == 0 && totalScore != 0)
        {
            ms.run = false;
        }

       

    }

}
