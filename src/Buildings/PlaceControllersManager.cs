/*
 * Keeps the set of build slots that register in their Awake, and closes their popups on clicks
 * elsewhere. When the manager is destroyed, it calls Destroy on each slot. While
 * currUsedPlaceControls is set, PlaceController.UpdateControls opens no menu.
 */
using System.Collections.Generic;
using UnityEngine;
using Buildings;

namespace Buildings {
public class PlaceControllersManager : MonoSingleton<PlaceControllersManager>
{
    public PlaceController currUsedPlaceControls;

    protected HashSet<PlaceController> places = new HashSet<PlaceController>();

    public void Register(PlaceController place) {
        if(place == null)return;

        places.Add(place);
    }

    protected virtual void Update() {
        // Runs on a left-button release that was not a camera drag. A slot's controls hide unless
        // the pressed item is this manager's object or a child of the slot's UI item.
        if(Input.GetMouseButtonUp(0) && !Camera2D.Instance.drag) {
            var item = tk2dUIManager.Instance.PressedUIItem;
            foreach(var p in places) {
                if(p == null || p.uiItem == null) continue;

                if(item == null || item.gameObject != gameObject && !p.uiItem.CheckIsUIItemChildOfMe(item)) {
                    p.controls.Hide();
                }
            }
        }
    }

    protected override void OnDestroy() {
        base.OnDestroy();

        foreach(var place in places) {
            if(place == null)continue;

            place.Destroy();
        }
        places.Clear();
        places = null;
    }
}
}
