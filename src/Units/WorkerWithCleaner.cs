/*
 * Worker using the cleaner ambient sound, set before base.Awake loads it.
 */
namespace Units
{
  public class WorkerWithCleaner : Worker
  {
    protected override void Awake ()
    {
      ambientSoundID = "SND_Cleaner_Ambient";
      
      base.Awake();
    }
  }
}
