/*
 * Static alert entry points that take a title, a message and one or two button labels.
 */
using UnityEngine;

public class Alert : MonoBehaviour
{
	public static void Show(string _title, string _message, string _okButton, string _cancelButton)
	{
	}

	public static void Show(string _title, string _message, string _okButton)
	{
	}
}
