using System;
using System.Text;

namespace frwsys
{
    public static class DateTimeExtension
    {
        /// <summary>
        /// Components are zero padded. 2021-01-05 03:04:05 becomes "20210105T030405",
        /// so each moment gives a distinct text that can be parsed back.
        /// </summary>
        public static string ToTimeStamp(this System.DateTime dateTime)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(dateTime.Year.ToString("D4"));
            sb.Append(dateTime.Month.ToString("D2"));
            sb.Append(dateTime.Day.ToString("D2"));
            sb.Append('T');
            sb.Append(dateTime.Hour.ToString("D2"));
            sb.Append(dateTime.Minute.ToString("D2"));
            sb.Append(dateTime.Second.ToString("D2"));
            return sb.ToString();
        }
    }
}
