/*
 * Worker using the drill ambient sound, set before base.Awake loads it.
 */
namespace Units
{
  public class WorkerWithDrill : Worker
  {
    protected override void Awake ()
    {
      ambientSoundID = "SND_Drill_Ambient";
      
      base.Awake();
    }
  }
}
