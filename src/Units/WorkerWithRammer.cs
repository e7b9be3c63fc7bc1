/*
 * Worker using the rammer ambient sound, set before base.Awake loads it.
 */
using UnityEngine;

namespace Units
{
  public class WorkerWithRammer : Worker
  {
    protected override void Awake ()
    {
      ambientSoundID = "SND_Rammer_Ambient";
      
      base.Awake();
    }
  }
}
