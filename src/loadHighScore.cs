using UnityEngine;         // this script is for loading high score at begining of the game
using UnityEngine.UI;
public class loadHighScore : MonoBehaviour
{

    private Health h;
    void Start()
    {

        h = gameObject.GetComponent<Health>();

        // Needs a Health on the same object whose Start has already found score, or this call
        // fails.
        h.loadPlayerProgress();


    }
}
