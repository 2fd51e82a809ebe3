/*
 * Makes the object bob up and down inside a band of 10 units either side of its Start height. It
 * moves 30 units per second, and two flags hold the direction. getY re-centres the band on the
 * current position.
 */
using UnityEngine;

public class playerfloating : MonoBehaviour
{
    private float initialy;
    private bool moveUp = true;
    private bool moveDown;

    // Use this for initialization
    void Start()
    {
        initialy = transform.position.y;
    }


    void FixedUpdate()
    {

        if (moveUp)
        {
            // Inside FixedUpdate, deltaTime is the fixed step. At 0.02 s each step moves 0.6
            // units, so one 20-unit sweep takes about 34 steps.
            transform.position = new Vector3(transform.position.x, transform.position.y + 30 * Time.deltaTime, 0);
        }

        if (moveDown)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y - 30 * Time.deltaTime, 0);
        }

        // The direction flips only after a bound is crossed, so the object can overshoot by up to
        // one step.
        if (transform.position.y >= initialy + 10)
        {
            moveUp = false;
            moveDown = true;
        }

        if (transform.position.y <= initialy - 10)
        {
            moveUp = true;
            moveDown = false;
        }
    }

    public void getY()
    {
        initialy = transform.position.y;
    }



}
