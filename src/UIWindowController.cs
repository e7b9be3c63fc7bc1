/*
 * Singleton registry of UI windows. They are kept in a set, so registering a window twice keeps
 * one entry and unregistering an absent window does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIWindowController : Singleton<UIWindowController>
{
    #region members

    private HashSet<IUIWindow> _windows = new HashSet<IUIWindow>();

    #endregion

    public void RegisterWindow(IUIWindow _window)
    {
        _windows.Add(_window);
    }

    public void UnregisterWindow(IUIWindow _window)
    {
        _windows.Remove(_window);
    }

    public bool anyWindowShown
    {
        get
        {
            if (_windows == null)
                return false;

            // Returns true at the first non-null window whose status is anything but Hidden, and
            // logs that window; it returns false for an empty set.
            foreach (IUIWindow window in _windows)
            {
                if (window != null)
                {
                    if (window.status != UIAnimatedWindowStatus.Hidden)
                    {
                        Debug.Log("Window " + window + " - " + window.status);
                        return true;
                    }
                }
            }
            return false;
        }
    }

}
