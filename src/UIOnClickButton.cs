/*
 * Base control that subscribes its click handler only while enabled, removing it on disable so
 * re-enabling never adds a second subscription.
 */
using UnityEngine;

public class UIOnClickButton : tk2dUIBaseItemControl {
	public virtual void Awake () {

	}
	
	public virtual void Start () {

	}	
	
	public virtual void Update () {
		
	}

    private void OnEnable() {
        if(uiItem) {
            uiItem.OnClickUIItem += OnClick;
        }
    }

    private void OnDisable() {
        if(uiItem) {
            uiItem.OnClickUIItem -= OnClick;
        }
    }

	private void OnClick(tk2dUIItem _item) {
	}
}
