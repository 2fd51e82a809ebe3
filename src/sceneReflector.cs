/*
 * Holds hearts, player and box in one of two mirror-image layouts, picked by the public invert
 * flag. Every fixed step rewrites their positions and rotations, so any other movement of these
 * three objects is overwritten. The inverted layout negates each x value and turns hearts and
 * player 180 degrees about y, which flips them sideways.
 */
using UnityEngine;

public class sceneReflector : MonoBehaviour {

    public GameObject hearts;
    public GameObject player;
    public GameObject box;
    public bool invert;

    private score s;
    private int count;
    private int x;

    // Use this for initialization
    void Start () {
        // Start always begins in the normal layout, whatever the flag was set to in the inspector.
        invert = false;
        s = gameObject.GetComponent<score>();
	}
	
	void FixedUpdate () {

        // Neither method changes invert, so exactly one of these two branches runs on each step.
        if(invert)
        {
            invertScene();
        }

        if (!invert)
        {
             RevertScene(); 
        }

	}


    public void invertScene()
    {        
        hearts.transform.position = new Vector3(450f, 250f, 0);
        hearts.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        player.transform.position = new Vector3(550, 0, 0);
        player.transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
        box.transform.position = new Vector3(-500, 0, 0);
    }
    public void RevertScene()
    {
        hearts.transform.position = new Vector3(-450f, 250f, 0);
        hearts.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        player.transform.position = new Vector3(-550, 0, 0);
        player.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
        box.transform.position = new Vector3(500, 0, 0);
    }
}
