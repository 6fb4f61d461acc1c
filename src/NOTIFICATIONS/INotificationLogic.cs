/*
 * A contract to start, destroy, schedule and unschedule notifications, either one by id or all.
 */
namespace CyreLor.NOTIFICATIONS
{
	public interface INotificationLogic
	{
		void Start ();
		void Destroy ();
		void UnShedule ();
		void UnShedule ( int notificationId );
		void Shedule ( string channelId, string title, string text, int minutes );
	}
}
