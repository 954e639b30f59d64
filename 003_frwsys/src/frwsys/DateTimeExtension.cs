using System;
using System.Text;

namespace frwsys
{
    public static class DateTimeExtension
    {
        /// <summary>
        /// Components are appended without zero padding. 2021-01-05 03:04:05 becomes "202115T345",
        /// so different moments can give the same text and the result cannot be parsed back.
        /// </summary>
        public static string ToTimeStamp(this System.DateTime dateTime)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(dateTime.Year);
            sb.Append(dateTime.Month);
            sb.Append(dateTime.Day);
            sb.Append('T');
            sb.Append(dateTime.Hour);
            sb.Append(dateTime.Minute);
            sb.Append(dateTime.Second);
            return sb.ToString();
        }
    }
}
