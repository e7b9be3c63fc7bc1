/// <summary>
/// Layers of the level map, as layer numbers for SetLayer. Enemies are on 10 (EnemyUnit, the
/// buildings' trigger layer), bombs on 14 and 15, projectiles on 20; heroes have their own.
/// </summary>
public enum MapLayerMask
{
	Heroes = 11,
}
