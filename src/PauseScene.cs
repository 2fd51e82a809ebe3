/*
 * Freezes scaled game time as soon as this component starts.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseScene : MonoBehaviour
{
    void Start()
    {
        Time.timeScale = 0; 
    }

    void Update()
    {
        
    }
}
