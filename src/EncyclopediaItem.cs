/// <summary>
/// An entry on an encyclopedia page; the page destroys its items with itself.
/// </summary>
public class EncyclopediaItem : MonoBehaviourAG
{
}
