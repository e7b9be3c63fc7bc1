/// <summary>
/// The window's dimmed backdrop (background), shown with the window and hidden with it. Awake
/// starts it hidden; a click on it hides the shown window.
/// </summary>
public partial class UIAnimatedWindow<T>
{
	protected void ShowBackground()
	{
		SetBackgroundActiveImmediately(true);
	}

	protected void HideBackground()
	{
		DeactivateBackground();
	}
}
