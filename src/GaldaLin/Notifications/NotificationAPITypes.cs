/*
 * Selects a notification implementation; NONE is zero and the default value.
 */
namespace GaldaLin.Notifications
{
	public enum NotificationAPITypes
	{
		NONE,
		Android_IMPL,
		WP8_IMPL,
		UnityNotificationService
	}
}
