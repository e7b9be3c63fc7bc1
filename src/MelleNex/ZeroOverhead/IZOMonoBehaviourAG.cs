/*
 * Declares fixed, regular and late update hooks plus used; Types names each phase.
 */
namespace MelleNex.ZeroOverhead
{
	public interface IZOMonoBehaviourAG
	{
		bool used { get; }
		void Man_FixedUpdate();
		void Man_Update();
		void Man_LateUpdate();
	}

	public enum Types
	{
		FixedUpdate,
		Update,
		LateUpdate
	}
}
