/// <summary>
/// Component holding a serialized array of sprite animator event entries.
/// </summary>
public class SpriteAnimationContainer : MonoBehaviourAG
{
  public SpriteAnimatorEvent []   animations;
}
