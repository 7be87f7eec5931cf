/*
 * Runs an interactive console loop that redraws a Calendar in place and moves it by one month per
 * arrow key. Any command-line argument prints the controls and exits instead. The graphics flag
 * lives in user-scoped settings and is saved on each toggle, so a change made with G persists
 * between runs.
 */
using System;
using calendar.Properties;
using System.Text.RegularExpressions;

namespace calendar
{
    class Program
    {
        static void Main(string[] args)
        {

            //If any command-line arguments were specfied print program usage
            //information instead of running the calendar program.
            if (args.Length > 0)
            {
                Console.WriteLine("Console Calendar by Robin Exampleton");
                Console.WriteLine("------------------------------------");
                Console.WriteLine();
                Console.WriteLine("Controls:");
                Console.WriteLine("  <-   Back one month");
                Console.WriteLine("  ->   Forward one month");
                Console.WriteLine("  G    Toggle graphics mode");
                Console.WriteLine("  Q    Exit");
                return;
            }
            
            // Saved so that each redraw starts at the same position and overwrites the previous
            // month.
            int cursorLeft = Console.CursorLeft;
            int cursorTop = Console.CursorTop;

            Console.CursorVisible = false;

            // Starts as no key, so the first pass only draws the current month.
            ConsoleKey key = 0;
            Calendar calendar = new Calendar();
            do
            {
                if (key == ConsoleKey.RightArrow)
                    calendar++;
                else if (key == ConsoleKey.LeftArrow)
                    calendar--;
                else if (key == ConsoleKey.G)
                {
                    //Toggle the graphics setting and reset the cursor
                    Settings.Default.graphics = !Settings.Default.graphics;
                    Settings.Default.Save();
                    Console.CursorLeft = cursorLeft;
                    Console.CursorTop = cursorTop;
                }
                string printCal = calendar.ToString();

                if (!Settings.Default.graphics)
                {
                    // Text mode keeps letters, digits, underscores, newlines and parentheses and
                    // turns everything else into spaces. This removes the box drawing but keeps
                    // the today marker.
                    Regex rgx = new Regex("[^\\w\\n()]");
                    printCal = rgx.Replace(printCal, " ");
                }

                Console.WriteLine(printCal);

                Console.CursorLeft = cursorLeft;
                Console.CursorTop = cursorTop;

            } while ((key = Console.ReadKey().Key) != ConsoleKey.Q);

            // Moves below the 22-line drawing so that later output does not overwrite it.
            Console.CursorTop += 22;
                
        }
    }
}
