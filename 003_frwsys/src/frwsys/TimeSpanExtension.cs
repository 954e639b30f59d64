/*
 * Renders a TimeSpan as Italian words, from days down to milliseconds. Once a unit or any larger
 * unit is nonzero, that unit and every smaller unit down to seconds is written, so the text starts
 * at the largest nonzero unit and keeps the zeros below it. Each unit word is singular when its
 * value is 1 and plural otherwise.
 */
using System;
using System.Text;

namespace frwsys
{
    public static class TimeSpanExtension
    {
        public static string ToDescrizioneLetterale(this TimeSpan timeSpan)
        {
            StringBuilder ret = new StringBuilder();
            // Every test uses > 0, so the components of a negative span, which are all zero or
            // negative, write no unit down to seconds.
            if (timeSpan.Days > 0)
            {
                ret.Append(timeSpan.Days);
                if (timeSpan.Days == 1)
                {
                    ret.Append(" giorno ");
                }
                else
                {
                    ret.Append(" giorni ");
                }
            }
            // Hours appear whenever days are present, even at zero. For example, 1 day 0 h 3 min
            // gives "1 giorno 0 ore 3 minuti 0 secondi ".
            if (timeSpan.Days > 0 || timeSpan.Hours > 0)
            {
                ret.Append(timeSpan.Hours);
                if (timeSpan.Hours == 1)
                {
                    ret.Append(" ora ");
                }
                else
                {
                    ret.Append(" ore ");
                }
            }
            if ((timeSpan.Days > 0 || timeSpan.Hours > 0) || timeSpan.Minutes > 0)
            {
                ret.Append(timeSpan.Minutes);
                if (timeSpan.Minutes == 1)
                {
                    ret.Append(" minuto ");
                }
                else
                {
                    ret.Append(" minuti ");
                }
            }
            if ((timeSpan.Days > 0 || timeSpan.Hours > 0 || timeSpan.Minutes > 0) || timeSpan.Seconds > 0)
            {
                ret.Append(timeSpan.Seconds);
                if (timeSpan.Seconds == 1)
                {
                    ret.Append(" secondo ");
                }
                else
                {
                    ret.Append(" secondi ");
                }
            }

            // The millisecond tail is added when days, hours or minutes is zero. For example, 0 d
            // 0 h 0 min 2 s 5 ms traces to "2 secondi e 5 millesimi", while 1 d 1 h 1 min 1 s ends
            // at "1 secondo " with no milliseconds.
            if (timeSpan.Days == 0 || timeSpan.Hours == 0 || timeSpan.Minutes == 0)
            {
                if (timeSpan.Seconds > 0)
                {
                    ret.Append("e ");
                }
                ret.Append(timeSpan.Milliseconds);
                // With no seconds written before it, the unit is spelled out in full. A zero span
                // therefore gives "0 millesimi di secondo".
                if (timeSpan.Seconds > 0)
                {
                    if (timeSpan.Milliseconds == 1)
                    {
                        ret.Append(" millesimo");
                    }
                    else
                    {
                        ret.Append(" millesimi");
                    }
                }
                else
                {
                    if (timeSpan.Milliseconds == 1)
                    {
                        ret.Append(" millesimo di secondo");
                    }
                    else
                    {
                        ret.Append(" millesimi di secondo");
                    }
                }
            }
            return ret.ToString();
        }
    }
}
