/*
 * Brings the enemy in two seconds after waitToMove starts, moving it right at 1000 units per
 * second until x reaches 450. There it stops and turns 180 degrees about y unless stopRotation is
 * set. It deactivates itself below minus twice the screen width, where Health sends it at game
 * over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class enemyEntrance : MonoBehaviour
{
    public GameObject a;
    public bool move;
    public bool stopRotation;
    private sceneReflector sr;
    void Start()                         // enemy entrance 
    {
        sr = GetComponent<sceneReflector>();
        StartCoroutine(waitToMove());
    }
    void FixedUpdate()
    {
        if (move)
        {
            transform.position = new Vector3(transform.position.x + 1000 * Time.deltaTime, transform.position.y, 0);
        }

        // move is cleared on every step at or past 450, so from x 0 the entrance takes about 0.45
        // seconds.
        if (transform.position.x >= 450)
        {
            move = false;
            if (!stopRotation)
            {
                transform.localRotation = Quaternion.Euler(0, 180, 0);
            }
         }
        if(transform.position.x< -Screen.width * 2)
        {
            gameObject.SetActive(false);
        }


    }

    public IEnumerator waitToMove()
    {
        yield return new WaitForSeconds(2f);
        move = true;
    }
}
