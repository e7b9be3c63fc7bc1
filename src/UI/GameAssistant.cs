/*
 * Controls the assistant window that shows a speech bubble over the level. Showing it pauses the
 * game and sets the GameAssistantShown state. Hiding it resumes play, returns to the Level state
 * and collapses the bubble. The window anchors itself to the HUD camera once the HUD reports it
 * has loaded. Callers change the bubble through SetBubbleText, which raises OnBubbleTextChanged.
 */
using UnityEngine;
using UI.Help;

namespace UI
{
	public class GameAssistant : UIAnimatedWindow<GameAssistant>
	{
		public static System.Action OnLoadedEvent;
		public System.Action OnBubbleTextChanged;

		public tk2dCameraAnchor anchor; 
		public GameAssistantBubble bubble;

		#region Init
		public static void LoadScene()
		{
			// Loading is skipped entirely when the debug config disables help.
			if(AutoSerializedAsset<ConfigDebug>.Asset.helpDisabled)
				return;
			
			LoadScene("UIGameAssistant", UITransition.FromLeftToCenter);
		}

		public override void OnLoaded (string _sceneID)
		{
			base.OnLoaded (_sceneID);

			if(OnLoadedEvent != null)
				OnLoadedEvent();
		}
		
		protected override void Awake ()
		{		
			base.Awake ();

			Assert.IsAssigned(anchor);
			Assert.IsAssigned(bubble);

			// The anchor camera is set each time the HUD raises its loaded event, using the HUD
			// camera's host camera.
			HUD.HUDController.OnLoadedEvent += () => SetAnchorCamera(HUD.HUDController.GetInstance().camera.HostCamera);
		}
		#endregion

		//=========================================================================
		// Actions
		//=========================================================================
		public override void Show()
		{	
			if(status == UIAnimatedWindowStatus.Shown)
				return;

			base.Show();
		}
		
		public override void Hide()
		{	
			if(status == UIAnimatedWindowStatus.Hidden)
				return;

			base.Hide();
			GameController.Play();
		}
		
		protected override void _OnShow()
		{
			base._OnShow();

			GameController.Pause();
			GameStateController.Instance.SetState(GameStateController.State.GameAssistantShown);
		}

		protected override void _OnHidden()
		{
			base._OnHidden();

			GameStateController.Instance.SetState(GameStateController.State.Level);

			if(bubble != null)
				bubble.ResetScale();
		}
		
		public void SetAnchorCamera(Camera _camera)
		{
			if(anchor == null)
				return;

			anchor.AnchorCamera = _camera;
		}

		public void SetBubbleText(string _localizationID)
		{
			if(bubble == null)
				return;
			
			bubble.SetText(_localizationID);

			if(OnBubbleTextChanged != null)
				OnBubbleTextChanged();
		}
	}
}
