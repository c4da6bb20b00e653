/*
 * Holds a notification type id, code and name; the property names here start in lowercase.
 */
namespace eService.Model.Common
{
    public class NotificationType
    {
        public int notificationTypeId { get; set; }
        public string notificationCode { get; set; }
        public string notificationType { get; set; }
    }
}
