using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class QuitGame : MonoBehaviour

{
    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
 
    }

    /// <summary>
    /// Application.Quit has no effect in the editor.
    /// </summary>
    void OnMouseDown()
    {
        Application.Quit();
    }
}
