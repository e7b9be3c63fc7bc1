/*
 * Every 0.5 s, checks whether the particle system or any of its children is still alive. Once all
 * have finished, it deactivates or destroys the object depending on OnlyDeactivate, and the check
 * stops.
 */
using System.Collections;
using UnityEngine;

[RequireComponent (typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour
{
    public bool OnlyDeactivate;
	
    void OnEnable()
    {
        // Starting in OnEnable means a deactivated object that is enabled again restarts the
        // check.
        StartCoroutine("CheckIfAlive");
    }
	
    IEnumerator CheckIfAlive ()
    {
        while(true)
        {
            yield return new WaitForSeconds(0.5f);
            ParticleSystem _ps = GetComponent<ParticleSystem>();

            if (_ps == null)
            {
                break;
            }
			
            if (!_ps.IsAlive(true))
            {
                if(OnlyDeactivate)
                {
                    gameObject.SetActive(false);
                }
                else
                {
                    Object.Destroy(gameObject);
                }

                break;
            }
        }
    }
}
