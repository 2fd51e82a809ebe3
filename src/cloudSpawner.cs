/*
 * Spawns background clouds without end. Each loop picks a random prefab and waits secondsToSpown
 * seconds. It then places a copy at x = targetX + 500 with a random integer y and scales it to
 * 0.05 or 0.1. Update sets the gap to 1 second until the first cloud exists and to 2 seconds
 * after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class cloudSpawner : MonoBehaviour
{
    public float timeleft ;
    public GameObject[] obstacles; // contains all three objects

    public float secondsToSpown;
    private Vector3 spawnPosition;
    public GameObject target;
    private float firstTime;
    private float targetX;
    void Start()
    {
        firstTime = 0;
        // Captured once, so later movement of target does not change where clouds appear.
        targetX = target.transform.position.x;
        StartCoroutine(Spawns());

;    }

    void Update()
    {

        // The first wait is taken inside Start, before Update runs, so it uses the field's initial
        // value.
        if(firstTime == 0)
        {
            secondsToSpown = 1;
        }
        else
        {
            secondsToSpown = 2;
        }

        timeleft -= Time.deltaTime;



        if(timeleft < 0)
        {
            timeleft = 0;
          
        }


    }

    public IEnumerator Spawns()
    {
     

        while (true)
        {
            GameObject obstacle = obstacles[UnityEngine.Random.Range(0, obstacles.Length)];
            
            yield return new WaitForSeconds(secondsToSpown);
            spawnPosition = new Vector3((targetX+300+200)  , Random.Range(200,-200), 0);

           
            float[] scale = new float[] { 0.05f, 0.1f};
            float rnd = scale[UnityEngine.Random.Range(0, scale.Length)];
            GameObject cloud = Instantiate(obstacle, spawnPosition, Quaternion.identity);
            cloud.transform.localScale = new Vector3(rnd, rnd, 0);
            firstTime = 1;
		}



	}

   

 
}
