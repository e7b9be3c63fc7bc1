/// <summary>
/// Names four frustum side planes, numbered zero to three in declared order.
/// </summary>
public enum FrustumPlaneType
{
    Left,
    Right,
    Bottom,
    Top
}
