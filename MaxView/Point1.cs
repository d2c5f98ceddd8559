/*
 * Represents a mutable point with two values, parses it from text either as a space-separated pair
 * or as a bracketed comma list, and formats it for display.
 */
using System;

namespace MaxView
{
    public class Point1
    {
        public double X;
        public double Y;

        public Point1 ()
        {

        }

        public Point1 (double x, double y)
        {
            this.X = x;
            this.Y = y;
        }

        public static Point1 Parse(string source)
        {
            Point1 p = new Point1();
            if (source == null) return null;
            var pr = source.Split(' ');
            // Any other count of parts, such as "5" or "1 2 3", returns the point still at 0, 0.
            if (pr.Length == 2)
            {
                p.X = double.Parse(pr[0]);
                p.Y = double.Parse(pr[1]);
            }

            return p;
        }
        public static Point1 ParsePoint2(string source)
        {
            Point1 p = new Point1();
            if (source == null) return null;
            source = source.Replace("[", "");
            source = source.Replace("]", "");
            var pr = source.Split(',');
            // Extra parts are ignored, so "[1,2,3]" gives X 1 and Y 2, while a single value leaves
            // 0, 0.
            if (pr.Length > 1)
            {
                p.X = double.Parse(pr[0]);
                p.Y = double.Parse(pr[1]);
            }

            return p;
        }
        public override string ToString()
        {
            return $"X:{X} Y:{Y}";
        }
    }
}
