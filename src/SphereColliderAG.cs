/// <summary>
/// The studio's sphere collider: the object that a swept-sphere test hits (SweptSphereHitInfo).
/// </summary>
public class SphereColliderAG : MonoBehaviourAG
{
}
