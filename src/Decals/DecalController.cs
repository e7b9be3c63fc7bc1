/*
 * Places decals through a recycler: ShowDecal asks it for a decal of the requested type, sets its
 * position, puts the depth in local z and calls Show. The recycler reuses queued decals first and
 * falls back to loading one from ResourceManager by ID.
 */
using UnityEngine;

namespace Decals
{
	public class DecalController : MonoSingleton<DecalController>
	{

		public class DecalRecycler : PrefabsRecyclerBase<Decal>
		{

			public T GetAvailablePrefab<T>( string _prefabID ) where T : Decal
			{
				T retval = null;
				// Dequeues until it finds a non-null entry of type T or empties the queue; entries
				// of another type become null through the as cast and are dropped, not requeued.
				while( prefabQueue.Count > 0 && ( retval == null || !DequeueCondition( retval ) ) )
				{
					retval = prefabQueue.Dequeue() as T;
				}

				if( retval == null )
				{
					retval = MonoSingleton< ResourceManager >.GetInstance().GetObject<T>( ResourceType.Decal, _prefabID );
					if( retval == null )
					{
						return null;
					}
				}
				if( retval != null )
				{
					retval.recycler = this;
					retval.Reset();
				}

				return retval;
			}

			protected override bool DequeueCondition( Decal _prefab )
			{
				return _prefab != null;
			}
			
		}

		public Transform container;

		DecalRecycler _decalRecycler = new DecalRecycler();

		void Awake()
		{
			Assert.IsAssigned( container );
		}

		public T ShowDecal< T >( string _id,  Vector2 _position, float _depth ) where T : Decal
		{
			var decal = _decalRecycler.GetAvailablePrefab<T>( _id );
			
			if ( decal == null ) {
				Debug.Log ("Error, unable get decal " + _id );
				return null;
			}

			decal.position = _position;
			decal.localPosition = new Vector3( decal.localPosition.x, decal.localPosition.y, _depth );
			
			decal.Show();
			
			return decal;
		}
	}
}
