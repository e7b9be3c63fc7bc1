using System.IO;
using System.Runtime.CompilerServices;
using UnityEngine;

public static class Assert
{
	/// <summary>
	/// Logs an error when a reference that the object needs (usually one set in the scene) is not
	/// assigned, or is a destroyed object. _context names the object in the log; the reference's
	/// name and the caller's file name are filled in by the compiler.
	/// </summary>
	public static void IsAssigned(object _value, Object _context = null,
		[CallerArgumentExpression("_value")] string _name = null, [CallerFilePath] string _file = null)
	{
		bool assigned = _value is Object ? (Object)_value != null : _value != null;
		if (assigned)
			return;

		Debug.LogError("Assert.IsAssigned: " + _name + " is not assigned in " + Path.GetFileNameWithoutExtension(_file)
			+ (_context != null ? " (" + _context.name + ")" : string.Empty), _context);
	}
}
