/*
 * Moves an obstacle copy toward the object named objects until a stone, paper or scissor hits it,
 * then sends it spinning back toward the enemy. The deflection also retags the enemy so that a hit
 * on it is recognized. A second after that hit the copy is destroyed and the enemy tag is hidden
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class ObstacleMovement : MonoBehaviour
{
    public float speed = 500;// 500 initial speed of obstacles
    public float speedAdjust = 500;
    private GameObject script;
    private sceneReflector sr;

    private GameObject player;
    private GameObject enemy;
    private Vector3 offset;
    private bool moveTowards = true;
    void Start()
    {
        player = GameObject.Find("objects");
        enemy = GameObject.Find("enemy");
        // With this tag the collision check below ignores the enemy until some obstacle has been
        // deflected.
        enemy.tag = "enemeyHidden";
        script = GameObject.Find("_script");
        sr = script.GetComponent<sceneReflector>();
        offset = transform.position + player.transform.position;
       
    }

    void Update()
    {
        if(speed>=900)
        {
            speed = 900;
        }

        if (speedAdjust >= 900)
        {
            speedAdjust = 900;
        }

        // Both branches copy speedAdjust into speed, so speedAdjust, capped at 900 above, sets the
        // pace; the inverted case also clears rotation.
        if (!sr.invert)
        {
            speed = speedAdjust;
        }
        else
        {
            speed = speedAdjust;
            transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        }



        if (moveTowards)
        {
            transform.position = Vector2.MoveTowards(transform.position,player.transform.position,speed * Time.deltaTime);

        }




        if (!moveTowards)
        {
            transform.position = Vector2.MoveTowards(transform.position, enemy.transform.position, speed * Time.deltaTime);
            // Retagging here makes the enemy a valid hit for this copy's collision check.
            enemy.tag = "enemey";
            transform.Rotate(new Vector3(0, 0, 20f + 2 * Time.deltaTime));
        }

    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "stone" || other.gameObject.tag == "paper" || other.gameObject.tag == "scissor")
        {
            moveTowards = false;
        }

        if (other.gameObject.tag == "enemey")
        {
            StartCoroutine(die());
        }
    }

    IEnumerator die()
    {
        yield return new WaitForSeconds(1f);
        Destroy(gameObject);
        // Still runs after Destroy, since Unity removes the object at the end of the frame.
        enemy.tag = "enemeyHidden";
    }



}
