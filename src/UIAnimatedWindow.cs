/*
 * Scene-loaded singleton window that slides its content in and out along a transition and reports
 * each phase through overridable hooks and public callbacks. A static load call parks the
 * transition in a static field, and OnLoaded copies it to the instance and snaps the content to
 * the transition's min position. Show sets Showing, runs _OnShow, activates content and eases to
 * max; the easing's end sets Shown. Hide mirrors this, and content is deactivated only when the
 * hide easing finishes. Each window registers with a shared controller in Awake and unregisters on
 * destroy.
 */
using UnityEngine;
using System;

public partial class UIAnimatedWindow<T> : MonoSingletonFromScene<T>, IUIWindow where T : IMonoSingleton {
	
	//
	// PUBLIC
	//
	public string sceneName { get; set; }
	public UIAnimatedWindowStatus status { get { return _status; } }
	public Action<string> OnLoadedEvent = null;

	public GameObject content = null;
	public tk2dSprite background = null;

	public Action OnShow = null;
	public Action OnHide = null;
	public Action OnShown = null;
	public Action OnHidden = null;
	
	public static void LoadScene(string _sceneName, UITransitionBase _transition) {
		// Static because the window instance does not exist until the scene loads; OnLoaded picks
		// it up, so a second load before then replaces it.
		_tmpTransition = _transition;
		MonoSingletonFromScene<T>.LoadScene(_sceneName, true);
	}
	
	public static void LoadSceneWithoutReferenceCheck(string _sceneName, UITransitionBase _transition) {
        _tmpTransition = _transition;
		MonoSingletonFromScene<T>.LoadSceneWithoutReferenceCheck(_sceneName, true);
	}
	
	public override void OnLoaded(string _sceneID) {
		base.OnLoaded(_sceneID);
		
		// Read without a null check, so the scene must have been loaded through one of the two
		// static load methods above.
		transition = _tmpTransition;
		SetContentPosition(transition.min);
		
		sceneName = _sceneID;
		if(OnLoadedEvent != null) OnLoadedEvent(_sceneID);

		// SCENE AND ASSETS FREED BY HERE
		Resources.UnloadUnusedAssets();
	}
		
	//
	// MONOBEHAVIOUR
	//
	virtual protected void Awake() {
		windowController.RegisterWindow(this);
		
		// Content and background start off and stay off until Show.
		SetActiveImmediately(false);
		SetBackgroundActiveImmediately(false);
		
		if(background != null) {
			tk2dUIItem tk2dBackgroundUIItem = background.GetComponent<tk2dUIItem>();
			if(tk2dBackgroundUIItem != null) {
				tk2dBackgroundUIItem.OnClick += delegate() {
					// Closes only when fully shown, so a background tap during either transition
					// is ignored.
					if(_status == UIAnimatedWindowStatus.Shown) Hide();
				};
			}
		}
	}
	
	virtual protected void Update() {
		
	}
	
	//
	// INTERNAL
	//
	public void SetActiveImmediately(bool _active) {
		if(content == null) return;		
		content.SetActive(_active);
	}

	protected UIWindowController windowController = Singleton<UIWindowController>.GetInstance();
	
	private UIAnimatedWindowStatus _status = UIAnimatedWindowStatus.Hidden;
	protected UITransitionBase transition = null;
	private static UITransitionBase _tmpTransition = null;

	private bool _scaledByDPI = false;

    protected UI.UIAnimatedResourcesController animatedResources {
		get { return MonoSingleton<UI.UIAnimatedResourcesController>.GetInstance(); }
    }

    protected BELRIVEXLocalization localization {
        get { return (BELRIVEXLocalization)MonoSingletonPersistent<Localization>.GetInstance(); }
    }

    public void ScaleByDPI() {
        // The flag makes repeated calls scale the content only once.
        if(content == null || _scaledByDPI) return;

        DPI.ScaleTransform(content.transform);
        _scaledByDPI = true;
    }

	
	//
	// SHOW
	//
	virtual public void Show() {
		// Before OnLoaded has set a transition, or without content, Show does nothing and the
		// status is left unchanged.
		if(content == null || transition == null) return;
		
		_status = UIAnimatedWindowStatus.Showing;
		_OnShow();
		if(OnShow != null) OnShow();
	
		SetActiveImmediately(true);
		ExecuteShowTransition();
	}
	
	virtual protected void ExecuteShowTransition() {
		// The transition drives SetContentPosition each step and calls OnShowTransitionEnd when
		// done.
		transition.Show(SetContentPosition, OnShowTransitionEnd);
	}
	
	protected void OnShowTransitionEnd() {
		_status = UIAnimatedWindowStatus.Shown;
		_OnShown();
		if(OnShown != null) OnShown();
	}
	
	//
	// HIDE
	//
	virtual public void Hide() {
		if(content == null || transition == null) return;
		
		_status = UIAnimatedWindowStatus.Hiding;
		_OnHide();
		if(OnHide != null) OnHide();
			
		ExecuteHideTransition();
	}
	
	virtual protected void ExecuteHideTransition() {
		transition.Hide(SetContentPosition, OnHideTransitionEnd);
	}
	
	protected void OnHideTransitionEnd() {
		// Content stays active through the whole hide easing so it remains visible while sliding
		// out.
		SetActiveImmediately(false);
		
		_status = UIAnimatedWindowStatus.Hidden;
		_OnHidden();
		if(OnHidden != null) OnHidden();
	}
	
	//
	// PROTECTED
	//
	virtual protected void _OnShow() {
		ShowBackground();
	}

	virtual protected void _OnShown() {
	}
	
	virtual protected void _OnHide() {
		HideBackground();
	}
	
	virtual protected void _OnHidden() {

	}
	
	//
	// BACKGROUND
	//
	public void SetBackgroundActiveImmediately(bool _active) {
		if(background == null) return;		
		background.SetActive(_active);
	}
		
	protected void SetContentPosition(Vector2 _localPosition) {
		if (content == null) {
			return;
		}

		Vector3 position = content.transform.localPosition;
		// Only x and y follow the easing; z is kept.
		position.x = _localPosition.x;
		position.y = _localPosition.y;

		content.transform.localPosition = position;
	}

    protected void SetContentScale(Vector3 scale) {
        if (content == null) return;

        content.transform.localScale = scale;
    }

	override protected void OnDestroy() {
		windowController.UnregisterWindow(this);
		base.OnDestroy();
	}

	private void DeactivateBackground() {
		SetBackgroundActiveImmediately(false);
	}
}
