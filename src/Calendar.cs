/*
 * Builds a month view for a given date and renders it as a boxed text grid. initCalendar runs from
 * both constructors and from the Date setter. It records the year, month and day, then lays the
 * month's days into a 42-slot array, offset so that column 0 is the current culture's first day of
 * the week. ToString walks that array as six rows of seven four-character cells. The arithmetic
 * operators leave the instance unchanged: each builds a new Calendar for the shifted month, so
 * callers must reassign the result.
 */
using System;
using System.Threading;
using System.Globalization;

namespace calendar
{
    class Calendar
    {
        /// <summary>
        /// Inner width of the box in characters: seven columns of four characters each.
        /// </summary>
        private const int calWidth = 28;

        private int currentYear;
        private int currentMonth;

        private int monthSize;
        /// <summary>
        /// Six weeks of seven slots. Slots before day 1 and after the last day stay null and print
        /// as blanks.
        /// </summary>
        private Day[] days;
        private int currentDay;
        CultureInfo culture = Thread.CurrentThread.CurrentCulture;

        public Calendar()
        {
            initCalendar(DateTime.Now);
        }

        public Calendar(DateTime time)
        {
            initCalendar(time);
        }

        public DateTime Date
        {
            // Rebuilt from the stored year, month and day, so it carries no time of day.
            get { return new DateTime(currentYear, currentMonth, currentDay); }
            set { initCalendar(value); }
        }

        /// <summary>
        /// Constructor helper method. The <tt>days</tt> array contains days from
        /// one month (with null gaps) and a <tt>ToString</tt> method translates
        /// this into a human-readable format.
        /// </summary>
        /// <param name="time"></param>
        private void initCalendar(DateTime time)
        {
            currentYear = time.Year;
            currentMonth = time.Month;

            monthSize = DateTime.DaysInMonth(currentYear, currentMonth);
            currentDay = time.Day;

            days = new Day[42];

            //Get the date at the start of this month
            DateTime start = new DateTime(currentYear, currentMonth, 1);

            // Number of columns between the culture's first weekday and the weekday of day 1.
            // Example: a month starting on Sunday (0) with Monday (1) as the first day gives -1,
            // which wraps to 6, so day 1 lands in the last column.
            int dayBuf = (int) start.DayOfWeek - (int) culture.
                DateTimeFormat.FirstDayOfWeek;
            if (dayBuf < 0)
                dayBuf += 7;

            //Add each day to the calendar
            for (int i = dayBuf; i < monthSize + dayBuf; i++)
            {
                days[i] = new Day((i - dayBuf) + 1);
            }

            //Highlight the current day
            if (DateTime.Now.Month == currentMonth && DateTime.Now.Year 
                == currentYear)
            {
                // Marks a day only when the shown month is the real current month, whatever day
                // was passed in. The index uses the same dayBuf offset as the fill loop above.
                days[DateTime.Now.Day + dayBuf - 1].Today = true;
            }
        }

        /// <summary>
        /// 6 * 7 two-byte character grid makes up the calendar core
        /// </summary>
        public override String ToString()
        {
            String toString = "                                  \n";
            String header = " │                            │▐ \n";

            toString += "      ▄▄▄▄            ▄▄▄▄       " + '\n'; 
            toString += " ┌────────────────────────────┐  " + '\n';
            toString += " │";

            //Center month and year
            String monthAndYear = culture.DateTimeFormat.MonthNames[currentMonth-1] 
                + " " + currentYear;

            // Example: a 10-character title gets 9 spaces on each side, while an 11-character
            // title gets 8 before and 9 after. Either way the title fills exactly calWidth.
            int startSpace = (calWidth - monthAndYear.Length) / 2;
            int endSpace = (calWidth - monthAndYear.Length) % 2;

            monthAndYear = monthAndYear.PadLeft(startSpace + monthAndYear.Length);
            monthAndYear = monthAndYear.PadRight(startSpace + endSpace + 
                monthAndYear.Length);

            toString += monthAndYear + "│▐ \n";
            toString += header;
            toString += " │";

            //Print the days of the week, truncated
            int firstDay = (int) culture.DateTimeFormat.FirstDayOfWeek;
            for (int i = 0; i < culture.DateTimeFormat.DayNames.Length; i++)
            {
                // Each cell is two spaces, the first letter of the day name and one space, which
                // is four characters to match a date cell. The index rotates from the culture's
                // first day so the headings line up with the dayBuf offset.
                toString += "  " + culture.DateTimeFormat.DayNames[(i + firstDay) %
                    culture.DateTimeFormat.DayNames.Length].Substring(0, 1) + " ";
            }

            toString += "│▐ \n";
            toString += " ├────────────────────────────┤▐ \n";
            toString += header;

            //Print the dates, each row being a week 
            for(int i = 0; i < 6; i++)
            {
                toString += " │";
                //Go through each weekday
                for (int j = i * 7; j < i * 7 + 7; j++)
                {
                    //Print out null dates as whitespace
                    if (days[j] == null)
                    {
                        toString += "    ";
                        continue;
                    }

                    String date = days[j].Number.ToString();

                    //Highlight the day if it's equal to DateTime.Now
                    if (days[j].Today)
                    {
                        // Today is shown as parentheses around a two-wide number, still four
                        // characters, so 7 becomes "( 7)".
                        date = "(" + date.PadLeft(2, ' ') + ")";
                    }
                    else
                    {                        
                        date = date.PadLeft(3, ' ');
                        date += " ";
                    }

                    toString += date;
                }
                toString += "│▐ \n";
                // The blank header line after each week doubles the row spacing. With the other
                // lines, the whole drawing comes to 22 lines, which Program relies on when it
                // moves the cursor past it.
                toString += header;
            }
            toString += " └────────────────────────────┘▐ \n";
            toString += "   ▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀▀ \n";

            return toString;
        }

        public static Calendar operator++(Calendar c)
        {
            // AddMonths keeps the day when it can and otherwise clamps to the month's last day, so
            // January 31 steps to February 28 or 29.
            return new Calendar(c.Date.AddMonths(1));
        }
        public static Calendar operator--(Calendar c)
        {
            return new Calendar(c.Date.AddMonths(-1));
        }
        public static Calendar operator+(Calendar c, int i)
        {
            return new Calendar(c.Date.AddMonths(i));
        }
        public static Calendar operator- (Calendar c, int i)
        {
            return new Calendar(c.Date.AddMonths(-i));
        }


    }
}
