/*
 * Runs the obstacle rounds. startAnotherRound shows a READY/3/2/1/GO countdown the first time and
 * shuffles the three choice buttons on later rounds, then starts Spawns. Spawns clones an obstacle
 * at this object's position and, as its time runs out, starts the next round. FixedUpdate spins
 * this object, counts down timeleft and spawnTimeLeft, and drives the timer text. The spawning
 * flag, cleared by Health.endGame and set by RetryButton.starting, gates both coroutines, and
 * status tells RetryButton whether a round start is in progress.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spawn : MonoBehaviour
{
    public float timeleft_normal = 10;


    private bool blank = true;//doesnt show image resend for two seconds
    private bool keepRotate = true;
    private float maxWidth;
    private float maxHeight;
    public Camera cam;
    public GameObject[] obstacles; // contains all three objects
    public GameObject[] bonusObstacles;// containes only one object
    public float timeleft = 0;// spawning limit time
    private bool exitloop;
    /// <summary>
    /// True from a round's start until its obstacle is spawned, choosing the fast spin in
    /// FixedUpdate.
    /// </summary>
    private bool fastbox = true;

    public float Distant;
    public double distance;
    public Text spawnTimer;
    private float spawnTimeLeft;
    private GameObject box;
    private GameObject box2;
    public bool increaseSpeed = true;
    private bool startNextRound;
    private bool resetTimer;
    /// <summary>
    /// 0 until Spawns first runs; after that, rounds shuffle the buttons instead of counting down,
    /// and FixedUpdate keeps the timer text blank.
    /// </summary>
    public int firsttime;
    public float boxRotationSpeed;

    public GameObject rockBtn;
    public GameObject paperBtn;
    public GameObject scissorBtn;


    public float secondsToSpown;
    private Vector3 spawnPosition;
    private Vector3 rockBtnPos;
    private Vector3 paperBtnPos;
    private Vector3 scissorBtnPos;
    public Text note;
    private score s;
    public bool spawning;




    public GameObject obstacle;
    /// <summary>
    /// 1 while startAnotherRound is running, waits included, and 0 once it has started Spawns or
    /// found spawning off.
    /// </summary>
    public int status;
    void Start()
    {
        // These entries are the sources Spawns clones, so their speed values are what each new
        // copy starts with.
        obstacles[0].gameObject.GetComponent<ObstacleMovement>().speed = 500;
        obstacles[1].gameObject.GetComponent<ObstacleMovement>().speed = 500;
        obstacles[2].gameObject.GetComponent<ObstacleMovement>().speed = 500;

        obstacles[0].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;
        obstacles[1].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;
        obstacles[2].gameObject.GetComponent<ObstacleMovement>().speedAdjust = 500;
        spawning = true;
        s = GameObject.Find("_script").GetComponent<score>();
        if (cam == null)
        {
            cam = Camera.main;
        }
        rockBtnPos = rockBtn.transform.position;
        paperBtnPos = paperBtn.transform.position;
        scissorBtnPos = scissorBtn.transform.position;

        StartCoroutine(startAnotherRound());



    }
    void FixedUpdate()
    {
        if (fastbox)
        {
            transform.Rotate(new Vector3(0, 0,boxRotationSpeed  * Time.deltaTime));
        }
        if (!fastbox)
        {
            transform.Rotate(new Vector3(0, 0, -20f * Time.deltaTime));

        }

        if (resetTimer)
        {
            spawnTimeLeft = 4f;
        }

        timeleft -= Time.deltaTime;
        spawnTimeLeft -= Time.deltaTime;



        if (spawnTimeLeft > 0)
        {
            spawnTimer.text = string.Empty + (int)(spawnTimeLeft);
        }

        if (firsttime != 0)
        {
            spawnTimer.text = string.Empty;
        }

        if (spawnTimeLeft < 1)
        {
            spawnTimeLeft = 0;

            // blank is true only for the first 1.5 seconds of startAnotherRound, so the countdown
            // text written after that is kept.
            if (blank == true)
            {
                spawnTimer.text = string.Empty;
            }
            if (!blank)
            {
                spawnTimer.text = (spawnTimer.text);
            }

        }

        // Grows by 0.1 per physics step and is rounded to a whole number, for example about 12.3
        // after 123 steps, giving 12.
        Distant += 0.1f;
        distance = System.Math.Round(Distant, 0);


        if (timeleft < 0)
        {
            timeleft = 0;
            exitloop = true;
        }
    }


    IEnumerator prog()
    {
        while (true)
        {
            yield return new WaitForSeconds(0.1f);
            Distant++;
            distance = System.Math.Round(Distant, 2);
        }


    }



    public IEnumerator Spawns()
    {
        if (spawning)
        {
            fastbox = true;
            firsttime = 1;

            startNextRound = false;

            while (timeleft > 0)
            {
                // Integer Random.Range excludes its upper bound, so the index stays inside the
                // array.
                obstacle = obstacles[UnityEngine.Random.Range(0, obstacles.Length)];
                // Raising the sources by 30 before each spawn makes each later copy faster: the
                // first starts at 530, the fifth at 650, and from the fourteenth (920)
                // ObstacleMovement caps it at 900.
                obstacles[0].gameObject.GetComponent<ObstacleMovement>().speed += 30;
                obstacles[1].gameObject.GetComponent<ObstacleMovement>().speed += 30;
                obstacles[2].gameObject.GetComponent<ObstacleMovement>().speed += 30;
                obstacles[0].gameObject.GetComponent<ObstacleMovement>().speedAdjust += 30;
                obstacles[1].gameObject.GetComponent<ObstacleMovement>().speedAdjust += 30;
                obstacles[2].gameObject.GetComponent<ObstacleMovement>().speedAdjust += 30;
                // With timeleft and secondsToSpown both 2, FixedUpdate has brought timeleft to
                // about 0 by the end of this wait, so one obstacle spawns, the next round starts
                // and the loop ends.
                yield return new WaitForSeconds(secondsToSpown);
                spawnPosition = new Vector3(transform.position.x, transform.position.y, 0);

                Instantiate(obstacle, spawnPosition, Quaternion.Euler(new Vector3(0, 180, 0)));
                fastbox = false;

                if (timeleft <= 1)
                {
                    StartCoroutine(startAnotherRound());
                }



            }




        }





    }

    public IEnumerator startAnotherRound()
    {
        status = 1;
        if(spawning)
        {
            timeleft = 0;
            spawnTimer.text = string.Empty;
            // FixedUpdate blanks the timer text while this flag stays true.
            blank = true;
            yield return new WaitForSeconds(1.5f);
            blank = false;
            // The first-time countdown adds 1 + 4 × 0.5 = 3 seconds, so the first obstacle appears
            // about 6.5 seconds after this coroutine begins.
            if (firsttime == 0)
            {
                note.gameObject.SetActive(true);
                spawnTimer.text = ("READY!");
                yield return new WaitForSeconds(1);
                spawnTimer.text = ("3");
                yield return new WaitForSeconds(0.5f);
                spawnTimer.text = ("2");
                yield return new WaitForSeconds(0.5f);
                spawnTimer.text = ("1");
                yield return new WaitForSeconds(0.5f);
                spawnTimer.text = ("GO!");
                yield return new WaitForSeconds(0.5f);
                spawnTimer.text = string.Empty;
                note.gameObject.SetActive(false);
            }



            if (firsttime != 0)
            {


                // Each button takes a random remaining slot, which is then removed, giving one of
                // 3 × 2 × 1 = 6 arrangements.
                ArrayList positions = new ArrayList();
                positions.Add(rockBtnPos);
                positions.Add(scissorBtnPos);
                positions.Add(paperBtnPos);


                Vector3 rockRandomPosition = (Vector3)positions[UnityEngine.Random.Range(0, positions.Count)];
                rockBtn.gameObject.transform.position = rockRandomPosition;
                positions.Remove(rockRandomPosition);

                Vector3 paperRandomPosition = (Vector3)positions[UnityEngine.Random.Range(0, positions.Count)];
                paperBtn.gameObject.transform.position = paperRandomPosition;
                positions.Remove(paperRandomPosition);

                Vector3 scissorRandomPosition = (Vector3)positions[UnityEngine.Random.Range(0, positions.Count)];
                scissorBtn.gameObject.transform.position = scissorRandomPosition;
                positions.Remove(scissorRandomPosition);


                yield return new WaitForSeconds(1f);

            }

            timeleft = 2;
            secondsToSpown = 2;
            spawnTimeLeft = 4;
            StartCoroutine(Spawns());
        }
        // Reached right after Spawns is started, not after it finishes.
        status = 0;

       
    }

}
