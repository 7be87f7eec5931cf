/*
 * Checks the calendar's text drawing and month arithmetic. Each test sets the current culture,
 * which supplies the month names and the first weekday, then reads the drawing back line by line
 * or checks the Date that the operators give.
 */
using System;
using System.Globalization;
using Xunit;

namespace calendar.Tests
{
    public class CalendarTests
    {
        [Fact]
        public void DrawsMonthWithCultureNamesAndFirstColumn()
        {
            // In en-US weeks start on Sunday. February 1, 2021 is a Monday, so the first week row
            // has one blank cell before it.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            string drawn = new Calendar(new DateTime(2021, 2, 10)).ToString();
            string[] lines = drawn.Split('\n');

            Assert.Equal(" │       February 2021        │▐ ", lines[3]);
            Assert.Equal(" │  S   M   T   W   T   F   S │▐ ", lines[5]);
            Assert.Equal(" │      1   2   3   4   5   6 │▐ ", lines[8]);
            // The month shown is not the current one, so no parenthesised today mark is drawn.
            Assert.DoesNotContain("(", drawn);
        }

        [Fact]
        public void PutsSundayFirstInLastColumnWhenWeekStartsOnMonday()
        {
            // In en-GB weeks start on Monday, so August 1, 2021, a Sunday, sits alone in the last
            // column. Week rows are two lines apart.
            CultureInfo.CurrentCulture = new CultureInfo("en-GB");
            string[] lines = new Calendar(new DateTime(2021, 8, 10)).ToString().Split('\n');

            Assert.Equal(" │  M   T   W   T   F   S   S │▐ ", lines[5]);
            Assert.Equal(" │                          1 │▐ ", lines[8]);
            Assert.Equal(" │  2   3   4   5   6   7   8 │▐ ", lines[10]);
        }

        [Fact]
        public void MarksTodayInCurrentMonth()
        {
            DateTime now = DateTime.Now;
            // Builds the second calendar on a different day of this month, yet both must mark
            // today's day once.
            DateTime otherDay = new DateTime(now.Year, now.Month, now.Day == 1 ? 2 : 1);
            foreach (Calendar calendar in new[] { new Calendar(), new Calendar(otherDay) })
            {
                string drawn = calendar.ToString();
                Assert.Contains("(" + now.Day.ToString().PadLeft(2) + ")", drawn);
                Assert.Equal(drawn.IndexOf('('), drawn.LastIndexOf('('));
            }
        }

        [Fact]
        public void MovesByMonthsAcrossYears()
        {
            Calendar calendar = new Calendar(new DateTime(2020, 12, 15));

            calendar++;
            Assert.Equal(new DateTime(2021, 1, 15), calendar.Date);
            calendar--;
            Assert.Equal(new DateTime(2020, 12, 15), calendar.Date);
            Assert.Equal(new DateTime(2021, 2, 15), (calendar + 2).Date);
            Assert.Equal(new DateTime(2019, 12, 15), (calendar - 12).Date);
            // January 31 plus one month gives February 28, so the day is clamped to the shorter
            // month.
            Assert.Equal(new DateTime(2021, 2, 28), (new Calendar(new DateTime(2021, 1, 31)) + 1).Date);
        }
    }
}
