/*
 * Extends the build-slot controller so the help system is told, after each base handler, when
 * controls hide or finish showing, and the name of every action.
 */
using MelleNex.ZeroOverhead;
using Controls;

namespace Buildings {
public class PlaceControllerWithHelp : PlaceController
{
    protected override void OnControlsHidden() {
        base.OnControlsHidden();
        helpController.OnHiddenControls();
    }

    protected override void OnControlsShown() {
        base.OnControlsShown();
        helpController.OnShownControls();
    }

    protected override void OnAction(ControlContent _action) {
        base.OnAction(_action);
        helpController.OnAction(_action.name);
    }
}
}
