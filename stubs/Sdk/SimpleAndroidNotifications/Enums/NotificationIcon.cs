// Stand-in for Assets.SimpleAndroidNotifications.Enums.NotificationIcon (Simple Android Notifications).
namespace Assets.SimpleAndroidNotifications.Enums
{
	public enum NotificationIcon { Bell, Event }
}
