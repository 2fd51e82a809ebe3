using UnityEngine;

/// <summary>
/// Scrolls the material texture horizontally to animate the background.
/// </summary>
public class waterScroll : MonoBehaviour
{

    public float speed = 0.5f;
    public float timeLeft = 10;
    // Use this for initialization
    void Start()
    {
        // Draws on the "sky" sorting layer at order 0, so other layers render over it.
        GetComponent<Renderer>().sortingLayerName = "sky";

        // The sorting order can be edited at runtime
        GetComponent<Renderer>().sortingOrder = 0;
    }


    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;
        // Offset comes from total elapsed time, not accumulated frames; at speed 0.5 it advances
        // one texture width every two seconds.
        Vector2 offset = new Vector2(Time.time * speed, 0);
        GetComponent<Renderer>().material.mainTextureOffset = offset;
    }



}
