/*
 * Converts a DateTime to Unix time, counted in whole seconds or milliseconds since the Unix epoch
 * in UTC.
 */
using System;

namespace JalvaRen.Middleware.Common.Component.Common.Imp
{
    /// <summary>
    /// 时间与Unix时间戳(本地时间按UTC换算)
    /// </summary>
    public class DateTimeHelper
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Unix时间戳(秒)
        /// </summary>
        public static int ConvertDateTimeInt(DateTime time)
        {
            // ToUniversalTime shifts Local and Unspecified values from local time and leaves Utc
            // values as they are; fractions are truncated, so one day and 1.9 seconds after the
            // epoch in UTC gives 86401.
            return (int)(time.ToUniversalTime() - Epoch).TotalSeconds;
        }

        /// <summary>
        /// Unix时间戳(毫秒)
        /// </summary>
        public static long ConvertDateTimeToLong(DateTime time)
        {
            // Same conversion in milliseconds, so one day after the epoch in UTC gives 86400000.
            return (long)(time.ToUniversalTime() - Epoch).TotalMilliseconds;
        }
    }
}
