/*
 * Shows one of three visuals for a build slot (locked, unlocked or bonus). While locked, it offers
 * an unlock button on its own Controller. PlaceController.Awake calls Setup, which links the slot
 * and aligns depth, and then Lock with the initial state. Choosing "UnlockPlatform" unlocks the
 * slot, switches the controller to "basic_buy" and hides it.
 */
using UnityEngine;
using MelleNex.ZeroOverhead;
using Controls;

namespace Buildings {
public class Platform : MonoBehaviour {
    /// <summary>
    /// Optional; when it is missing, SetBonusPlatformActive toggles unlockedPlatform instead.
    /// </summary>
    public GameObject bonusPlatform;
    public GameObject  lockedPlatform;
    public GameObject  unlockedPlatform;

    public PlaceController place { get; set; }
    public bool locked { get; set; }

    public Controller controls;

    private void Awake() {
        Assert.IsAssigned(lockedPlatform);
        Assert.IsAssigned(unlockedPlatform);
        Assert.IsAssigned(controls);
    }

    public void Setup(PlaceController _place) {
        place = _place;
        AdjustDepth();
    }

    private void OnAction(ControlContent _action) {
        if(_action.name == "UnlockPlatform") {
            Lock(false);
            controls.SetLevelImmediately("basic_buy");
            controls.Hide();
        }
    }

    /// <summary>
    /// Locking subscribes OnAction and adds a "platform_unlock" level whose button costs
    /// place.price and lists the positive slot bonuses; that level is then selected. Unlocking
    /// shows the bonus visual if any slot bonus is positive, and the plain unlocked one otherwise.
    /// </summary>
    public void Lock(bool _locked) {
        if(_locked) {
            controls.OnAction += OnAction;
            controls.AddLevel("platform_unlock", "LockedPlatform", (_control) => {
                var buttonContent = _control.SetAction(Controls.ControlType.UpgradeButton, 0, "UnlockPlatform", "Upgrade", -place.price);
                buttonContent.SetInfoTableContent("pl_locked", _info => {
                    _info.SetColumn ("platform_unlock_price", place.price);

                    if(_locked) {
                        if(place.rangeBonus>0) {
                            _info.SetColumnWithPercents ("range", place.rangeBonus);
                        }
                        if(place.damageBonus > 0) {
                            _info.SetColumnWithPercents ("damage", place.damageBonus);
                        }
                        if(place.speedBonus > 0) {
                            _info.SetColumnWithPercents ("speed", place.speedBonus);
                        }
                    }
                });
            });

            controls.SetLevelImmediately("platform_unlock");
            SetLockedPlatformActive(true);
            SetBonusPlatformActive(false);
        } else {
            SetLockedPlatformActive(false);
            if(place.rangeBonus > 0 || place.damageBonus > 0 || place.speedBonus > 0) {
                SetUnlockedPlatformActive(false);
                SetBonusPlatformActive(true);
            } else {
                SetBonusPlatformActive(false);
                SetUnlockedPlatformActive(true);
            }
        }
        locked = _locked;
    }

    /// <summary>
    /// Only the locked visual is moved to the slot's depth on z.
    /// </summary>
    private void AdjustDepth() {
        if(place == null || place.depthSort == null)return;

        var newPos = lockedPlatform.transform.position;
        newPos.z = place.depthSort.depth;
        lockedPlatform.transform.position = newPos;
    }

    private void SetBonusPlatformActive(bool _active) {
        if(bonusPlatform == null) {
            SetUnlockedPlatformActive(_active);
            return;
        }
        bonusPlatform.SetActive(_active);
    }

    private void SetLockedPlatformActive(bool _active) {
        if(lockedPlatform == null)return;
        lockedPlatform.SetActive(_active);
    }

    private void SetUnlockedPlatformActive(bool _active) {
        if(unlockedPlatform == null)return;
        unlockedPlatform.SetActive(_active);
    }
}
}
