/*
 * Moves a cloud left at a speed picked once between speed1 and speed2, with sorting order -4 or -6
 * at random, and destroys it when x reaches minus twice the screen width.
 */
using UnityEngine;

public class cloudMovement : MonoBehaviour
{
    private float random_speed;
    public float speed1;
    public float speed2;
    void Start()
    {
        int[] values = new int[] { -4, -6 };
        GetComponent<SpriteRenderer>().sortingOrder =values[UnityEngine.Random.Range(0, values.Length)];
        random_speed = Random.Range(speed1,speed2);
    }

    void Update()
    {
        transform.position = new Vector3(transform.position.x - random_speed*Time.deltaTime, transform.position.y,0);
        if(transform.position.x<=-Screen.width * 2)
        {
            Destroy(gameObject);
        }

    }
}
