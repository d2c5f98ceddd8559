using System;
using System.Collections.Generic;
using System.Windows;
using System.Linq;
namespace TorveNex
{
    /// <summary>
    /// 坐标
    /// </summary>
    public class Point1
    {
        public Point1()
        {

        }
        public Point1(double x, double y)
        {
            this.X = x;
            this.Y = y;
        }
        public double X;
        public double Y;
        public static Point1 Parse(string source)
        {
            Point1 point = new Point1();
            if (source == null)
                return null;
            string[] temp = source.Split(' ');
            if (temp.Length == 2)
            {
                point.X = double.Parse(temp[0]);
                point.Y = double.Parse(temp[1]);
            }
            return point;
        }
        public static Point1 ParsePoint2(string source)
        {
            Point1 point = new Point1();
            if (source == null)
                return null;
            source = source.Replace("[", "");
            source = source.Replace("]", "");
            string[] temp = source.Split(',');
            if (temp.Length > 1)
            {
                point.X = double.Parse(temp[0]);
                point.Y = double.Parse(temp[1]);
            }
            return point;
        }
        public override string ToString()
        {
            return string.Format("X:{0} Y:{1}", X, Y);
        }
    }
    public class MathClass
    {

        /// <summary>
        /// 得到椭圆上的均份点的坐标
        /// </summary>
        /// <param name="width">椭圆的宽</param>
        /// <param name="height">椭圆的高</param>
        /// <param name="count">均份的点个数</param>
        /// <returns>椭圆上的点坐标集合</returns>
        public static List<Point1> GetEllipsePoint(int width, int height, int count)
        {
            List<Point1> points = new List<Point1>();
            double step = Math.PI / 180d * (360d / count);
            int xr = width / 2;
            int yr = height / 2;

            for (int j = 0; j < count; j++)
            {
                double x = xr + xr * Math.Sin(step * j);
                double y = yr + yr * Math.Cos(step * j);
                points.Add(new Point1(x, y));
            }
            double exactHalf = points.Count / 2d;
            int half = points.Count / 2;
            if (exactHalf == half)
            {
                List<Point1> pp = GetLinePoints(points[0], points[half], half - 1, false);
                for (int i = 0; i < pp.Count; i++)
                {
                    points[i + 1] = new Point1(points[i + 1].X, pp[i].Y);
                }
                List<Point1> pp1 = GetLinePoints(points[half], points[0], half - 1, false);
                for (int i = 0; i < pp1.Count; i++)
                {
                    points[i + half + 1] = new Point1(points[i + half + 1].X, pp1[i].Y);
                }
            }
            else
            {
                List<Point1> pp = GetLinePoints(points[0], points[half], half - 1, false);
                for (int i = 0; i < pp.Count; i++)
                {
                    points[i + 1] = new Point1(points[i + 1].X, pp[i].Y);
                }
                List<Point1> pp1 = GetLinePoints(points[half + 1], points[0], half - 1, false);
                for (int i = 0; i < pp1.Count; i++)
                {
                    points[i + half + 2] = new Point1(points[i + half + 2].X, pp1[i].Y);
                }
                points[half + 1] = new Point1(points[half + 1].X, points[half].Y);
            }
            return points;
        }

        /// <summary>
        /// 获得两点间切分的坐标列表
        /// </summary>
        /// <param name="startPoint">起始点</param>
        /// <param name="endPoint">结束点</param>
        /// <param name="cutNumber">切分份数</param>
        /// <returns>返回坐标列表</returns>
        public static List<System.Windows.Point> GetLinePointsA(System.Windows.Point startPoint, System.Windows.Point endPoint, int cutNumber, bool isAddStartEndPoint = true)
        {
            cutNumber++;
            List<System.Windows.Point> points = new List<System.Windows.Point>();

            //两点求出的斜率
            double K = 0;
            double x1 = startPoint.X;
            x1 = float.Parse(x1.ToString());
            double y1 = startPoint.Y;
            y1 = float.Parse(y1.ToString());
            double x2 = endPoint.X;
            x2 = float.Parse(x2.ToString());
            double y2 = endPoint.Y;
            y2 = float.Parse(y2.ToString());

            //切分间距
            double spacing = 0;
            //用来记录第几个切点
            int num = 1;
            //求斜率（x2=x1时要做特殊处理）
            if (Math.Abs(x1 - x2) < double.Epsilon)
            {
                spacing = Math.Abs(y1 - y2) / cutNumber; //绝对值计算切分间距
                double startY = Math.Min(y1, y2); //y的最小值为计算切点的初始位置
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    double a = x1; //垂直线x不变
                    double b = startY + num * spacing; //计算y的切点
                    points.Add(new System.Windows.Point(a, b));
                    num++;
                }
                if (y1 > y2) points.Reverse();
            }
            else
            {
                K = (y1 - y2) / (x1 - x2); //非垂直线的情况下求得K（斜率）之后计算切点
                spacing = Math.Abs(x1 - x2) / cutNumber; //绝对值计算切分间距
                double startX = Math.Min(x1, x2); //x的最小值为计算切点的初始位置
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    double a = startX + num * spacing; //计算x切点
                    double b = K * (a - x2) + y2; //计算y切点
                    points.Add(new System.Windows.Point(a, b));
                    num++;
                }
                if (x1 > x2) points.Reverse();
            }
            List<System.Windows.Point> rpoints = new List<System.Windows.Point>();
            if (isAddStartEndPoint)
            {
                rpoints.Add(startPoint);
                rpoints.Add(endPoint);
                foreach (System.Windows.Point p in points)
                    rpoints.Add(p);
                return rpoints;
            }
            else
            {
                return points;
            }
        }

        /// <summary>
        /// 获得两点间切分的坐标列表
        /// </summary>
        /// <param name="startPoint">起始点</param>
        /// <param name="endPoint">结束点</param>
        /// <param name="cutNumber">切分份数</param>
        /// <returns>返回坐标列表</returns>
        public static List<Point1> GetLinePoints(Point1 startPoint, Point1 endPoint, int cutNumber, bool isAddStartEndPoint = true)
        {
            cutNumber++;
            List<Point1> points = new List<Point1>();

            //两点求出的斜率
            double K = 0;

            double x1 = startPoint.X;
            x1 = float.Parse(x1.ToString());

            double y1 = startPoint.Y;
            y1 = float.Parse(y1.ToString());

            double x2 = endPoint.X;
            x2 = float.Parse(x2.ToString());

            double y2 = endPoint.Y;
            y2 = float.Parse(y2.ToString());

            //切分间距
            double spacing = 0;
            //用来记录第几个切点
            int num = 1;
            //求斜率（x2=x1时要做特殊处理）
            if (Math.Abs(x1 - x2) < double.Epsilon)
            {
                spacing = Math.Abs(y1 - y2) / cutNumber; //绝对值计算切分间距
                double startY = Math.Min(y1, y2); //y的最小值为计算切点的初始位置
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    double a = x1; //垂直线x不变
                    double b = startY + num * spacing; //计算y的切点
                    points.Add(new Point1(a, b));
                    num++;
                }
                if (y1 > y2) points.Reverse();
            }
            else
            {
                K = (y1 - y2) / (x1 - x2); //非垂直线的情况下求得K（斜率）之后计算切点
                spacing = Math.Abs(x1 - x2) / cutNumber; //绝对值计算切分间距
                double startX = Math.Min(x1, x2); //x的最小值为计算切点的初始位置
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    double a = startX + num * spacing; //计算x切点
                    double b = K * (a - x2) + y2; //计算y切点
                    points.Add(new Point1(a, b));
                    num++;
                }
                if (x1 > x2) points.Reverse();
            }
            List<Point1> rpoints = new List<Point1>();
            if (isAddStartEndPoint)
            {
                rpoints.Add(startPoint);
                rpoints.Add(endPoint);
                foreach (Point1 p in points)
                    rpoints.Add(p);
                return rpoints;
            }
            else
            {
                return points;
            }
        }


        /// <summary>
        /// 计算坐标是否在矩形内
        /// </summary>
        /// <param name="point"></param>
        /// <param name="rect"></param>
        /// <returns></returns>
        public static bool PointIsAtRect(System.Windows.Point point, MaxView.MathClass.REct rect)
        {
            bool ret = false;
            if (point.X >= rect.Left && point.X <= rect.Right
                && point.Y >= rect.Top && point.Y <= rect.Bottom)
            {
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 矩形上的中心坐标
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        private static Point1 GetPoint4CenterPoint(Point1 p1, Point1 p2, Point1 p3, Point1 p4)
        {

            Point1 centerPoint = new Point1();

            double x = p1.X + p3.X;
            double y = p1.Y + p3.Y;

            centerPoint.X = x / 2d;
            centerPoint.Y = y / 2d;

            return centerPoint;

        }

        /// <summary>
        /// 矩形上的中心坐标
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        public static Point1 GetPoint4CenterPoint(string p1, string p2, string p3, string p4)
        {
            return GetPoint4CenterPoint(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4));
        }





        /// <summary>
        /// 矩形上的点任意角度平移旋转
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        private static List<Point1> RotatePoint4(Point1 p1, Point1 p2, Point1 p3, Point1 p4, double angle)
        {
            List<Point1> list = new List<Point1>();
            Point1 centerPoint = GetPoint4CenterPoint(p1, p2, p3, p4);
            Point1 pp1 = new Point1();
            pp1.X = (p1.X - centerPoint.X) * System.Math.Cos(0.017453292519943295 * angle) - (p1.Y - centerPoint.Y) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            pp1.Y = (p1.Y - centerPoint.Y) * System.Math.Cos(0.017453292519943295 * angle) + (p1.X - centerPoint.X) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(pp1);

            Point1 pp2 = new Point1();
            pp2.X = (p2.X - centerPoint.X) * System.Math.Cos(0.017453292519943295 * angle) - (p2.Y - centerPoint.Y) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            pp2.Y = (p2.Y - centerPoint.Y) * System.Math.Cos(0.017453292519943295 * angle) + (p2.X - centerPoint.X) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(pp2);
            Point1 pp3 = new Point1();
            pp3.X = (p3.X - centerPoint.X) * System.Math.Cos(0.017453292519943295 * angle) - (p3.Y - centerPoint.Y) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            pp3.Y = (p3.Y - centerPoint.Y) * System.Math.Cos(0.017453292519943295 * angle) + (p3.X - centerPoint.X) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(pp3);
            Point1 pp4 = new Point1();
            pp4.X = (p4.X - centerPoint.X) * System.Math.Cos(0.017453292519943295 * angle) - (p4.Y - centerPoint.Y) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            pp4.Y = (p4.Y - centerPoint.Y) * System.Math.Cos(0.017453292519943295 * angle) + (p4.X - centerPoint.X) * System.Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(pp4);

            return list;
        }
        /// <summary>
        /// 矩形上的点任意角度平移旋转
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <param name="p4"></param>
        /// <returns></returns>
        public static List<Point1> RotatePoint4(string p1, string p2, string p3, string p4, double angle)
        {
            return RotatePoint4(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4), angle);
        }







    }
}
