/*
 * Base help arrow, identified by a string, that is shown or hidden through a separate container
 * object.
 */
using UnityEngine;

namespace UI.Help
{
	public class Arrow : MonoBehaviourAG
	{
		public string identifier;
		public GameObject container;

		protected HelpController helpController
		{
			get { return HelpController.GetInstance(); }
		}

		//=========================================================================
		// Events
		//=========================================================================
		protected virtual void Awake()
		{
		}

		protected virtual void Start()
		{		
		}

		//=========================================================================
		// Actions
		//=========================================================================
		public virtual void Show()
		{	
			SetActive(true);
		}

		public virtual void Hide()
		{
			SetActive(false);
		}

		/// <summary>
		/// Toggles only the container and leaves the arrow's own GameObject active. With no
		/// container, Show and Hide do nothing.
		/// </summary>
		public override void SetActive(bool _active)
		{		
			if(container == null)
				return;

			container.SetActive(_active);
		}
	}
}
