/*
 * Flashes a particle effect for three seconds when the score first reaches a nonzero multiple of
 * three, by raising the start size from 0 to 200 and back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MileStone : MonoBehaviour
{
    private score s;
    public ParticleSystem ps;
    public bool run;
    void Start()                          // after 3 scores the thumsup icon will effect and show
    {
        s = gameObject.GetComponent<score>();
        ps.startSize = 0;
    }

    void Update()
    {
        if(s.totalScore % 3 == 0)
        {
            // run is never cleared here, so the effect plays at most once.
            if(s.totalScore!=0 && run == false)
            {
                StartCoroutine(congrats());
                run = true;
            }
         }
    }

    IEnumerator congrats()
    {
        ps.startSize = 200f;
        yield return new WaitForSeconds(3);

        ps.startSize = 0f;
     
    }


}
