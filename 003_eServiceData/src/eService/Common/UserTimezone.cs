namespace eService.Common
{
    /// <summary>
    /// Converts between UTC, as stored, and a user's time zone, given by its id.
    /// </summary>
    public static class UserTimezone
    {
        /// <summary>Without a time zone (the auto-assignment passes none) the time stays UTC.</summary>
        public static DateTime GetLocalDateTime(this DateTime utcDateTime, string timeZoneId)
        {
            if (string.IsNullOrEmpty(timeZoneId))
            {
                return utcDateTime;
            }
            return TimeZoneInfo.ConvertTimeFromUtc(DateTime.SpecifyKind(utcDateTime, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
        }

        public static DateTime GetUtcTime(this DateTime localDateTime, string timeZoneId)
        {
            return TimeZoneInfo.ConvertTimeToUtc(DateTime.SpecifyKind(localDateTime, DateTimeKind.Unspecified), TimeZoneInfo.FindSystemTimeZoneById(timeZoneId));
        }

        /// <summary>Adds a UTC offset given in hours as text.</summary>
        public static DateTime ToLocalTimeByOffset(DateTime utcDateTime, string offsetHours)
        {
            return utcDateTime.AddHours(Convert.ToDouble(offsetHours));
        }
    }
}
