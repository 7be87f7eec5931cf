/*
 * Holds one calendar cell: a day-of-month number and whether that day is today. Calendar creates
 * these and reads them back when rendering.
 */
namespace calendar
{
    class Day
    {
        protected int number;
        /// <summary>
        /// Calendar sets this only for the real current date.
        /// </summary>
        protected bool today;

        public Day()
        {
        }

        public Day(int number)
        {
            this.number = number;
        }

        public Day(int number, bool today)
        {
            this.number = number;
            this.today = today;
        }

        public int Number
        {
            get { return this.number; }
            set { this.number = value; }
        }

        public bool Today
        {
            get { return this.today; }
            set { this.today = value; }
        }

    }
}
