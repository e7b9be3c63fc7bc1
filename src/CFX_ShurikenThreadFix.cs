/*
 * Turns emission off for all child particle systems in Awake, then turns it back on and restarts
 * them one frame later.
 */
using System.Collections;
using UnityEngine;

public class CFX_ShurikenThreadFix : MonoBehaviour
{
    private ParticleSystem[] systems;

    void Awake()
    {
        systems = GetComponentsInChildren<ParticleSystem>();

        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = false;
        }
        
        StartCoroutine("WaitFrame");
    }

    IEnumerator WaitFrame()
    {
        // The systems stay silent until this yield returns on the next frame.
        yield return null; //next frame

        foreach (ParticleSystem ps in systems)
        {
            ps.enableEmission = true;
            ps.Play(true);
        }
    }
}
