/*
 * Handles a tap on one of the three choice buttons. It stops the stone and paper animators and
 * gives them fixed sprites, then plays this button's sound. It shows the chosen object, hides the
 * other two and marks this button as the chosen one by its alpha.
 */
using UnityEngine;

public class changeSprite : MonoBehaviour
{
    public GameObject showObject;
    public GameObject hideObject1;
    public GameObject hideObject2;
    public GameObject opequeObj1;
    public GameObject opequeObj2;
    public GameObject stone;
    public GameObject paper;

    public Sprite stoneSprite;
    public Sprite paperSprite;
    private float x, y;
    public float alphaLevel = 0.5f;
    void Start()
    {
        x = transform.localScale.x;
        y = transform.localScale.y;
    }
    void OnMouseDown()
    {

        stone.GetComponent<Animator>().enabled = false;
        stone.GetComponent<SpriteRenderer>().sprite = stoneSprite;

        paper.GetComponent<Animator>().enabled = false;
        paper.GetComponent<SpriteRenderer>().sprite = paperSprite;

        GetComponent<AudioSource>().Play();
        showObject.SetActive(true);




        Color spriteColor = GetComponent<SpriteRenderer>().color;
        spriteColor.a = 0.6f;
        GetComponent<SpriteRenderer>().color = spriteColor;

        // Read back after alpha became 0.6, so the other two buttons take this button's RGB with
        // alpha 0.9, the same values RetryButton.starting sets.
        Color spriteColor2 = GetComponent<SpriteRenderer>().color;
        spriteColor2.a = 0.9f;
        opequeObj1.GetComponent<SpriteRenderer>().color = spriteColor2;
        opequeObj2.GetComponent<SpriteRenderer>().color = spriteColor2;


        hideObject1.SetActive(false);
        hideObject2.SetActive(false);
    }


}
