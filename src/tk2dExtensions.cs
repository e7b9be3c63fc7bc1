/// <summary>
/// Helpers for tk2d sprites.
/// </summary>
public static class tk2dExtensions
{
	/// <summary>
	/// Shows the sprite of that name from the sprite's collection; a name the collection lacks
	/// leaves the sprite as it is.
	/// </summary>
	public static void SetSpriteByID(tk2dSprite _sprite, string _spriteName)
	{
		if (_sprite == null)
			return;

		int spriteID = _sprite.GetSpriteIdByName(_spriteName, -1);
		if (spriteID != -1)
			_sprite.spriteId = spriteID;
	}
}
