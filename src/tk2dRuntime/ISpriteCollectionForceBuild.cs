using UnityEngine;

namespace tk2dRuntime
{
	/// <summary>
	/// This interface lets the editor side to refresh the spritecollection if a reset happens of any sort.
	/// </summary>
	public interface ISpriteCollectionForceBuild 
	{
		/// <summary>
		/// Callers can test this first and call ForceBuild only on matching objects.
		/// </summary>
		bool UsesSpriteCollection(tk2dSpriteCollectionData spriteCollection);
		void ForceBuild();
	}
}
