/// <summary>
/// An object that a PrefabsRecyclerBase hands out and takes back (a class, not an interface, in
/// spite of its name). recycler is the recycler to give it back to; Reset readies it for reuse.
/// </summary>
public class IRecyclablePrefab<T> : MonoBehaviourAG where T : IRecyclablePrefab<T>
{
	public PrefabsRecyclerBase<T> recycler;

	public virtual void Reset()
	{
	}
}
