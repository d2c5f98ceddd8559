using System;

using System.Collections.Generic;
using System.Linq;

using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace MaxView
{



    /// <summary>
    /// Static geometry helpers. Most methods have a string overload that parses its points first;
    /// the WPF Point overloads use Point.Parse, and the Point1 overloads use ParsePoint2.
    /// </summary>
    public class MathClass
    {
        /// <summary>
        /// Win32 key-state query. A negative result means the high bit is set, i.e. the key is down
        /// at the moment of the call.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        protected static extern short GetAsyncKeyState(int vKey);

        #region 根据圆的宽度,高度,数量,获取圆上N等分点的点的集合
        /// <summary>
        /// 根据圆的宽度,高度,数量,获取圆上N等分点的点的集合
        /// </summary>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="count">要生成的点数量</param>
        /// <returns>返回点的集合</returns>
        public static List<Point> GetEllipsePoint(int width, int height, int count)
        {
            List<Point> list = new List<Point>();
            // Step angle in radians. For count 7 it is 360/7 = 51.43°, so the points go once round
            // the ellipse at equal angles.
            double step = 360.0 / count * (0.017453292519943295);

            // Integer division: a width of 101 gives rx = 50, so the ellipse spans 0..100, not
            // 0..101.
            int rx = width / 2;
            int ry = height / 2;
            for (int i = 0; i < count; i++)
            {
                // Sin drives X and Cos drives Y, so point 0 sits at (rx, 2*ry), the maximum-Y end
                // of the vertical axis. The points then proceed by increasing angle.
                var x = (rx + (rx * Math.Sin(step * i)));
                var y = (ry + (ry * Math.Cos(step * i)));
                list.Add(new Point(x, y));
            }

            //判断分点是否在正上方
            double exactHalf = (list.Count / 2.0);
            // Comparing the exact half with the truncated half tells even from odd. For count 8,
            // 4.0 == 4 (even); for count 7, 3.5 != 3 (odd).
            int half = list.Count / 2;
            // In both branches only the Y values of the intermediate points are replaced. X keeps
            // the sine value, while Y becomes a linear interpolation between the two points on the
            // vertical axis.
            if (exactHalf == half)
            {
                //插补4个端点为准确端点
                List<Point> ps1 = GetLinePoints(list[0], list[half], half - 1, false);
                for (int i = 0; i < ps1.Count; i++)
                {
                    // Index shift by one, because list[0] is the fixed start and ps1 holds only
                    // the interior points.
                    list[i + 1] = new Point(list[i + 1].X, ps1[i].Y);
                }

                // GetLinePoints runs from list[half] back toward list[0], in ascending Y,
                // matching the order of list[half+1..count-1].
                List<Point> ps2 = GetLinePoints(list[half], list[0], half - 1, false);
                for (int i = 0; i < ps2.Count; i++)
                {
                    list[i + half + 1] = new Point(list[i + half + 1].X, ps2[i].Y);
                }
            }
            else
            {
                //插补4个端点为准确端点
                List<Point> ps1 = GetLinePoints(list[0], list[half], half - 1, false);
                for (int i = 0; i < ps1.Count; i++)
                {
                    list[i + 1] = new Point(list[i + 1].X, ps1[i].Y);
                }
                // Odd count: the second half interpolates from list[half+1] to list[0]. For count
                // 7 that is list[4] to list[0], with 2 interior points written to list[5] and
                // list[6].
                List<Point> ps2 = GetLinePoints(list[half + 1], list[0], half - 1, false);

                for (int i = 0; i < ps2.Count; i++)
                {
                    list[i + half + 2] = new Point(list[i + half + 2].X, ps2[i].Y);
                }
                // Gives the two points straddling the far end of the axis (list[3] and list[4] for
                // count 7) the same Y. This is done after the loop so that the loop reads the
                // unmodified list[half+1].
                list[half + 1] = new Point(list[half + 1].X, list[half].Y);
            }

            return list;
        }
        #endregion

        #region 判断一个点是否在矩形中
        /// <summary>
        ///  判断一个点是否在矩形中
        /// </summary>
        /// <param name="point">要判断的点</param>
        /// <param name="rect">矩形</param>
        /// <returns>是否</returns>
        public static bool PointIsAtRect(Point point, REct rect)
        {
            bool flag = false;
            // Edges are inclusive. Only Left, Right, Top and Bottom are read, and Top <= Bottom is
            // assumed.
            if (point.X >= rect.Left && point.X <= rect.Right && point.Y >= rect.Top && point.Y <= rect.Bottom)
            {
                flag = true;
            }
            return flag;
        }
        /// <summary>
        /// Plain field bag: nothing keeps Width, Height or the corner points consistent with
        /// Left/Top/Right/Bottom.
        /// </summary>
        public struct REct
        {
            public double Left;
            public double Top;
            public double Right;
            public double Bottom;
            public double Width;
            public double Height;
            public double X;
            public double Y;
            public System.Windows.Point TopLeft;
            public System.Windows.Point TopRight;
            public System.Windows.Point BottomLeft;
            public System.Windows.Point BottomRight;
        }

        #endregion

        #region 根据2点和点数量,得到从点X到点Y之间均匀分布的点
       
        /// <summary>
        /// 根据起点和结束点和一个切割数量,得到在他们之间等分的点的集合
        /// </summary>
        /// <param name="startPoint">起点</param>
        /// <param name="endPoint">结束点</param>
        /// <param name="cutNumber">中间要插入的点的数量</param>
        /// <param name="isAddStartEndPoint">是否将起点和结束点加入到返回的结果中?默认加入</param>
        /// <returns>点的集合</returns>
        public static List<Point> GetLinePoints(Point startPoint, Point endPoint, int cutNumber, bool isAddStartEndPoint = true)
        {
            // cutNumber becomes the number of segments. Asking for 3 interior points gives 4
            // segments, and the loop below adds 3 points. Zero or negative asks yield no interior
            // points.
            cutNumber = cutNumber + 1;
            List<Point> pList = new List<Point>();
            double k = 0;

            double x1 = startPoint.X;
            // Round-tripping through float.Parse reduces every coordinate to single precision. The
            // interior points come from these rounded values, while the start and end added later
            // keep their full-precision originals.
            x1 = float.Parse(x1.ToString());

            double y1 = startPoint.Y;
            y1 = float.Parse(y1.ToString());

            double x2 = endPoint.X;
            x2 = float.Parse(x2.ToString());

            double y2 = endPoint.Y;
            y2 = float.Parse(y2.ToString());
            double spacing = 0;
            int currentcount = 1;
            #region 获取包含最后1个点所有的点的集合
            // Vertical segment. The points are generated upward from the smaller Y and reversed
            // when the start is the larger, so they run from start to end.
            if (Math.Abs(x1 - x2) < double.Epsilon)
            {
                //Y轴相等
                spacing = Math.Abs(y1 - y2) / cutNumber;
                //获取起点Y轴大还是结束点Y轴大 
                double startY = Math.Min(y1, y2);
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    var x = x1;
                    var y = startY + currentcount * spacing;
                    pList.Add(new Point(x, y));
                    currentcount++;
                }
                if (y1 > y2) pList.Reverse();
            }
            else
            {
                // Non-vertical: the points are generated in ascending X and reversed when the start
                // has the larger X. For (0,0)-(4,8) with one interior point, the step is 2 and the
                // point is (2,4).
                k = (y1 - y2) / (x1 - x2);
                spacing = Math.Abs(x1 - x2) / cutNumber;
                //获取起点X大还是结束点X大 
                double startX = Math.Min(x1, x2);
                for (int i = 0; i < cutNumber - 1; i++)
                {
                    var x = startX + currentcount * spacing;
                    // Y is evaluated on the line through the end point, using the float-rounded
                    // slope.
                    var y = k * (x - x2) + y2;
                    pList.Add(new Point(x, y));
                    currentcount++;
                }
                if (x1 > x2) pList.Reverse();
            }
            #endregion
            #region 给pList集合最前面添加一个起点,给最后面添加一个结束点
            List<Point> qp = new List<Point>();
            // When the ends are included, the result has cutNumber+2 points (original arguments
            // first and last). Otherwise it has only the interior points.
            if (isAddStartEndPoint)
            {
                qp.Add(startPoint);
                foreach (var item in pList)
                {
                    qp.Add(item);
                }
                qp.Add(endPoint);
                return qp;
            }
            else
            {
                return pList;
            }
            #endregion
        }
        #endregion

        #region 获取与AB 2点之间镜面的正方形4个点
        /// <summary>
        /// Centre taken as the midpoint of the diagonal p1-p3; p2 and p4 are not read. For (0,0)
        /// and (4,2) the centre is (2,1).
        /// </summary>
        private static Point1 GetPoint4CenterPoint(Point1 p1, Point1 p2, Point1 p3, Point1 p4)
        {
            Point1 centerPoint = new Point1();
            double x = p1.X + p3.X;
            double y = p1.Y + p3.Y;
            centerPoint.X = x / 2.0;
            centerPoint.Y = y / 2.0;
            return centerPoint;
        }
        public static Point1 GetPoint4CenterPoint(string p1, string p2, string p3, string p4)
        {
            return GetPoint4CenterPoint(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4));
        }
        private static List<Point1> RotatePoint4(Point1 p1, Point1 p2, Point1 p3, Point1 p4, double angle)
        {
            List<Point1> list = new List<Point1>();
            Point1 centerPoint = GetPoint4CenterPoint(p1, p2, p3, p4);
            Point1 newp1 = new Point1();
            // Standard rotation about the centre by angle degrees: positive turns +X toward +Y.
            // Rotating (2,0) about (0,0) by 90 gives (0,2); on a Y-down WPF canvas this looks
            // clockwise.
            newp1.X = (p1.X - centerPoint.X) * Math.Cos(0.017453292519943295 * angle) - (p1.Y - centerPoint.Y) * Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            newp1.Y = (p1.Y - centerPoint.Y) * Math.Cos(0.017453292519943295 * angle) + (p1.X - centerPoint.X) * Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(newp1);

            Point1 newp2 = new Point1();
            newp2.X = (p2.X - centerPoint.X) * Math.Cos(0.017453292519943295 * angle) - (p2.Y - centerPoint.Y) * Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            newp2.Y = (p2.Y - centerPoint.Y) * Math.Cos(0.017453292519943295 * angle) + (p2.X - centerPoint.X) * Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(newp2);
            Point1 newp3 = new Point1();
            newp3.X = (p3.X - centerPoint.X) * Math.Cos(0.017453292519943295 * angle) - (p3.Y - centerPoint.Y) * Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            newp3.Y = (p3.Y - centerPoint.Y) * Math.Cos(0.017453292519943295 * angle) + (p3.X - centerPoint.X) * Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(newp3);
            Point1 newp4 = new Point1();
            newp4.X = (p4.X - centerPoint.X) * Math.Cos(0.017453292519943295 * angle) - (p4.Y - centerPoint.Y) * Math.Sin(0.017453292519943295 * angle) + centerPoint.X;
            newp4.Y = (p4.Y - centerPoint.Y) * Math.Cos(0.017453292519943295 * angle) + (p4.X - centerPoint.X) * Math.Sin(0.017453292519943295 * angle) + centerPoint.Y;
            list.Add(newp4);

            return list;
        }
        /// <summary>
        /// Output order matches input order p1..p4.
        /// </summary>
        public static List<Point> RotatePoint4(string p1, string p2, string p3, string p4, double angle)
        {
            List<Point> list = new List<Point>();
            List<Point1> point1s = RotatePoint4(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), Point1.ParsePoint2(p3), Point1.ParsePoint2(p4), angle);
            foreach (var item in point1s)
            {
                list.Add(new Point(item.X, item.Y));
            }
            return list;
        }


        #endregion

        #region 根据2点获取射线上的点
        /// <summary>
        /// 根据2点获取射线上的点
        /// </summary>
        /// <param name="pA">第1点</param>
        /// <param name="pB">第2点</param>
        /// <param name="bcLen">要获取离第2点远的点或者是近的点</param>
        /// <returns>返回射线的点坐标</returns>
        private static Point Get2PointRayPointPos(Point pA, Point pB, double bcLen)
        {
            //设长度为0时,返回第2点
            if (Math.Abs(bcLen) <= double.Epsilon)
            {
                // A zero length returns B unchanged, before any division by the AB distance.
                return pB;
            }

            bool bYIsLarger = false;
            double fY = 0;
            double fX = 0;
            // Distance from A to B, used to scale the A→B direction. For A(0,0) and B(3,4) it is
            // 5.
            double abLen = Math.Sqrt((pA.X - pB.X) * (pA.X - pB.X) + (pA.Y - pB.Y) * (pA.Y - pB.Y));
            double acLen = 0;

            //判断是否是水平方向
            if (pB.Y == pA.Y)
            {
                if (pB.X > pA.X)
                {
                    fX = pB.X + bcLen;
                    fY = pB.Y;
                    return new Point(fX, fY);
                }
                else
                {
                    fX = pB.X - bcLen;
                    fY = pB.Y;
                    return new Point(fX, fY);
                }
            }

            if (pB.Y > pA.Y)
            {
                bYIsLarger = true;
            }
            if (bYIsLarger)   //点B的Y坐标比A的Y坐标大
            {
                if (bcLen > 0)
                {
                    // The result lies on ray A→B at distance |AB|+bcLen from A, i.e. bcLen beyond
                    // B. For A(0,0), B(3,4) and bcLen 5: 10/5*(3,4) = (6,8).
                    acLen = abLen + bcLen;
                    //直线是否垂直于X轴
                    if (Math.Abs(pA.X - pB.X) < double.Epsilon)
                    {
                        fX = pA.X;
                        // Vertical with B above A in Y, so the direction is +Y from A.
                        fY = acLen + pA.Y;
                        return new Point(fX, fY);
                    }
                    fY = acLen / abLen * (pB.Y - pA.Y) + pA.Y;
                    fX = acLen / abLen * (pB.X - pA.X) + pA.X;
                    return new Point(fX, fY);
                }
                else
                {
                    // Same formula as the positive case; a negative bcLen pulls the point back
                    // from B toward A.
                    acLen = (abLen + bcLen);
                    //直线是否垂直于X轴
                    if (Math.Abs(pA.X - pB.X) < double.Epsilon)
                    {
                        fX = pA.X;
                        fY = acLen + pA.Y;
                        return new Point(fX, fY);
                    }
                    fY = acLen / abLen * (pB.Y - pA.Y) + pA.Y;
                    fX = acLen / abLen * (pB.X - pA.X) + pA.X;
                    return new Point(fX, fY);
                }
            }
            else if (bcLen > 0)
            {
                acLen = (abLen + bcLen);
                //直线是否垂直于X轴
                if (Math.Abs(pA.X - pB.X) < double.Epsilon)
                {
                    fX = pA.X;
                    // Here B has the smaller Y, so stepping away from A means decreasing Y.
                    fY = pB.Y - bcLen;
                    return new Point(fX, fY);
                }
                // Algebraically B + bcLen*(B-A)/|AB|, because acLen - bcLen equals |AB|. It gives
                // the same point as the other branches.
                fY = (acLen * pB.Y - bcLen * pA.Y) / (acLen - bcLen);
                fX = (acLen * pB.X - bcLen * pA.X) / (acLen - bcLen);
                return new Point(fX, fY);
            }
            else
            {
                acLen = (abLen + bcLen);
                //直线是否垂直于X轴
                if (Math.Abs(pA.X - pB.X) < double.Epsilon)
                {
                    fX = pA.X;
                    fY = pB.Y - bcLen;
                    return new Point(fX, fY);
                }

                // Same direction form written directly from B: B + bcLen/|AB|*(B-A).
                fY = bcLen / abLen * (pB.Y - pA.Y) + pB.Y;
                fX = bcLen / abLen * (pB.X - pA.X) + pB.X;
                return new Point(fX, fY);
            }

        }
        public static Point Get2PointRayPointPos(string pA, string pB, double bcLen)
        {
            return Get2PointRayPointPos(Point.Parse(pA), Point.Parse(pB), bcLen);
        }

        #endregion

        #region 获取离AB 2点固定距离的4个点,可以获取离AB这个直线的距离为固定长度的4个点 顺序不对
        /// <summary>
        /// Returns the two ends of AB shifted perpendicularly by offset on each side. The points
        /// come in the order [A side 1, B side 1, A side 2, B side 2], and no side is fixed
        /// relative to the A→B direction.
        /// </summary>
        private static List<Point> js原始(Point pA, Point pB, double offset)
        {
            double k = 0;
            double b = 0;
            List<Point> res = new List<Point>();
            Point p1 = default(Point);
            Point p2 = default(Point);
            Point p3 = default(Point);
            Point p4 = default(Point);
            //直线方程Y=kX+b  d=abs(k*x0+b-y0)/sqrt(1+k*k);
            //平行线方程Y'=kX+(b-y0+x0*k) +/- offset*sqrt(1+ (k*k))
            //全问题是垂直和水平的时候的特殊给值
            if (Math.Abs(Math.Round(pA.X - pB.X, 4)) < 0.00001)//垂直
            {
                p1.X = pA.X - offset;
                p1.Y = pA.Y;
                res.Add(p1);

                p2.X = p1.X;
                p2.Y = pB.Y;
                res.Add(p2);

                p3.X = pA.X + offset;
                p3.Y = pA.Y;
                res.Add(p3);

                p4.X = p3.X;
                p4.Y = pB.Y;
                res.Add(p4);
                return res;
            }
            else if (Math.Abs(pA.Y - pB.Y) < 0.00001)//水平
            {
                p1.X = pA.X;
                p1.Y = pA.Y + offset;
                res.Add(p1);

                p2.X = pB.X;
                p2.Y = p1.Y;
                res.Add(p2);

                p3.X = pA.X;
                p3.Y = pA.Y - offset;
                res.Add(p3);

                p4.X = pB.X;
                p4.Y = p3.Y;
                res.Add(p4);
                return res;
            }

            // At this point neither difference is zero, so k and -1/k are finite.
            k = (pA.Y - pB.Y) / (pA.X - pB.X);
            b = pA.Y - k * pA.X;
            //垂直线方程为:Y=(-1/k)*x+(Y-(-1/k)*X)

            //垂直线方程与平行线交于点1和点2
            //联立方程可得二元一次方程,需要转换为ax^2+bx+c=0;
            //其中 
            //a=1+((-1/k)*(-1/k))
            //求的x1,x2
            double vk = -1 / k;
            double vb = pA.Y - vk * pA.X;
            // Quadratic in x for the perpendicular through A meeting the circle of radius offset
            // around A. Its two roots are the points at ±offset along the perpendicular.
            double a = 1 + vk * vk;
            double b1 = -2 * pA.X + 2 * vk * (vb - pA.Y);
            double c = pA.X * pA.X + (vb - pA.Y) * (vb - pA.Y) - offset * offset;
            // The + root has the larger X on both perpendiculars (same slope vk), so vp1/vp3 lie
            // on one side of AB and vp2/vp4 on the other.
            double vp1x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp1y = vk * vp1x + vb;
            double vp2x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp2y = vk * vp2x + vb;
            double b2 = pB.Y - vk * pB.X;
            a = 1 + vk * vk;
            b1 = -2 * pB.X + 2 * vk * (b2 - pB.Y);
            c = pB.X * pB.X + (b2 - pB.Y) * (b2 - pB.Y) - offset * offset;
            double vp3x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp3y = vk * vp3x + b2;
            double vp4x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp4y = vk * vp4x + b2;

            p1.X = vp1x;
            p1.Y = vp1y;
            res.Add(p1);
            p2.X = vp3x;
            p2.Y = vp3y;
            res.Add(p2);
            p3.X = vp2x;
            p3.Y = vp2y;
            res.Add(p3);
            p4.X = vp4x;
            p4.Y = vp4y;
            res.Add(p4);
            return res;
        }
        /// <summary>
        /// 获取离AB 2点固定距离的4个点,可以获取离AB这个直线的距离为固定长度的4个点 顺序不对
        /// </summary>
        /// <param name="pA">A点坐标</param>
        /// <param name="pB">B点坐标</param>
        /// <param name="offset">离直线的距离</param>
        /// <returns>离该直线的点集合</returns>
        public static List<Point> GetOffsetLine顺序不对(Point pA, Point pB, double offset)
        {
            double k = 0;
            double b = 0;
            List<Point> res = new List<Point>();

            Point p1 = default(Point);
            Point p2 = default(Point);
            Point p3 = default(Point);
            Point p4 = default(Point);
            //直线方程Y=kX+b  d=abs(k*x0+b-y0)/sqrt(1+k*k);
            //平行线方程Y'=kX+(b-y0+x0*k) +/- offset*sqrt(1+ (k*k))
            //全问题是垂直和水平的时候的特殊给值
            if (Math.Abs(Math.Round(pA.X - pB.X, 4)) < 0.00001)//垂直
            {
                p1.X = pA.X - offset;
                p1.Y = pA.Y;
                res.Add(p1);

                p2.X = p1.X;
                p2.Y = pB.Y;
                res.Add(p2);

                p3.X = pA.X + offset;
                p3.Y = pA.Y;
                res.Add(p3);

                p4.X = p3.X;
                p4.Y = pB.Y;
                res.Add(p4);
                return res;
            }
            else if (Math.Abs(pA.Y - pB.Y) < 0.00001)//水平
            {
                p1.X = pA.X;
                p1.Y = pA.Y + offset;
                res.Add(p1);

                p2.X = pB.X;
                p2.Y = p1.Y;
                res.Add(p2);

                p3.X = pA.X;
                p3.Y = pA.Y - offset;
                res.Add(p3);

                p4.X = pB.X;
                p4.Y = p3.Y;
                res.Add(p4);
                return res;
            }

            k = (pA.Y - pB.Y) / (pA.X - pB.X);
            b = pA.Y - k * pA.X;
            //垂直线方程为:Y=(-1/k)*x+(Y-(-1/k)*X)

            //垂直线方程与平行线交于点1和点2
            //联立方程可得二元一次方程,需要转换为ax^2+bx+c=0;
            //其中 
            //a=1+((-1/k)*(-1/k))
            //求的x1,x2
            double vk = -1 / k;
            double vb = pA.Y - vk * pA.X;
            double a = 1 + vk * vk;
            double b1 = -2 * pA.X + 2 * vk * (vb - pA.Y);
            double c = pA.X * pA.X + (vb - pA.Y) * (vb - pA.Y) - offset * offset;
            double vp1x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp1y = vk * vp1x + vb;
            double vp2x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp2y = vk * vp2x + vb;
            double b2 = pB.Y - vk * pB.X;
            a = 1 + vk * vk;
            b1 = -2 * pB.X + 2 * vk * (b2 - pB.Y);
            c = pB.X * pB.X + (b2 - pB.Y) * (b2 - pB.Y) - offset * offset;
            double vp3x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp3y = vk * vp3x + b2;
            double vp4x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
            double vp4y = vk * vp4x + b2;

            p1.X = vp1x;
            p1.Y = vp1y;
            res.Add(p1);
            p2.X = vp3x;
            p2.Y = vp3y;
            res.Add(p2);
            p3.X = vp2x;
            p3.Y = vp2y;
            res.Add(p3);
            p4.X = vp4x;
            p4.Y = vp4y;
            res.Add(p4);
            return res;
        }

        /// <summary>
        /// 获取离AB 2点固定距离的4个点,可以获取离AB这个直线的距离为固定长度的4个点
        /// </summary>
        /// <param name="pA">A点坐标</param>
        /// <param name="pB">B点坐标</param>
        /// <param name="height">离直线的距离</param>
        /// <param name="offset">判断垂直和水平的误差</param>
        /// <returns>离该直线的点集合</returns>
        public static List<Point> GetOffsetLine(Point pA, Point pB, double height, double offset)
        {
            double k = 0;
            double b = 0;
            List<Point> res = new List<Point>();

            Point p1 = default(Point);
            Point p2 = default(Point);
            Point p3 = default(Point);
            Point p4 = default(Point);
            double vk, vb, a, b1, c, vp1x, vp1y, vp2x, vp2y, b2, vp3x, vp3y, vp4x, vp4y;
            // Retried until every root is a number. Each retry widens the tolerance tenfold (a zero
            // tolerance first becomes the smallest double), so a level segment, or a nearly
            // axis-aligned one whose discriminant rounded below zero, ends up in a vertical or
            // horizontal branch.
            while (true)
            {
                //直线方程Y=kX+b  d=abs(k*x0+b-y0)/sqrt(1+k*k);
                //平行线方程Y'=kX+(b-y0+x0*k) +/- offset*sqrt(1+ (k*k))
                //全问题是垂直和水平的时候的特殊给值
                if (Math.Abs(pA.X - pB.X) < offset)//垂直
                {
                    // Going toward +Y, the +90° side is -X, so p1/p2 sit at X - height.
                    if (pA.Y < pB.Y)
                    {
                        p1.X = pA.X - height;
                        p1.Y = pA.Y;
                        res.Add(p1);

                        p2.X = p1.X;
                        p2.Y = pB.Y;
                        res.Add(p2);

                        p3.X = pA.X + height;
                        p3.Y = pA.Y;
                        res.Add(p3);

                        p4.X = p3.X;
                        p4.Y = pB.Y;
                        res.Add(p4);
                        return res;
                    }
                    else
                    {
                        p1.X = pA.X + height;
                        p1.Y = pA.Y;
                        res.Add(p1);

                        p2.X = p1.X;
                        p2.Y = pB.Y;
                        res.Add(p2);

                        p3.X = pA.X - height;
                        p3.Y = pA.Y;
                        res.Add(p3);

                        p4.X = p3.X;
                        p4.Y = pB.Y;
                        res.Add(p4);
                        return res;
                    }


                }
                if (Math.Abs(pA.Y - pB.Y) < offset)//水平
                {
                    // Going toward +X, the +90° side is +Y, so p1/p2 sit at Y + height.
                    if (pA.X < pB.X)
                    {
                        p1.X = pA.X;
                        p1.Y = pA.Y + height;
                        res.Add(p1);

                        p2.X = pB.X;
                        p2.Y = p1.Y;
                        res.Add(p2);

                        p3.X = pA.X;
                        p3.Y = pA.Y - height;
                        res.Add(p3);

                        p4.X = pB.X;
                        p4.Y = p3.Y;
                        res.Add(p4);
                        return res;
                    }
                    else
                    {
                        p1.X = pA.X;
                        p1.Y = pA.Y - height;
                        res.Add(p1);

                        p2.X = pB.X;
                        p2.Y = p1.Y;
                        res.Add(p2);

                        p3.X = pA.X;
                        p3.Y = pA.Y + height;
                        res.Add(p3);

                        p4.X = pB.X;
                        p4.Y = p3.Y;
                        res.Add(p4);
                        return res;
                    }


                }

                k = (pA.Y - pB.Y) / (pA.X - pB.X);
                b = pA.Y - k * pA.X;
                //垂直线方程为:Y=(-1/k)*x+(Y-(-1/k)*X)

                //垂直线方程与平行线交于点1和点2
                //联立方程可得二元一次方程,需要转换为ax^2+bx+c=0;
                //其中 
                //a=1+((-1/k)*(-1/k))
                //求的x1,x2
                vk = -1 / k;
                vb = pA.Y - vk * pA.X;
                // The same circle/perpendicular quadratic as js原始, with radius height.
                a = 1 + vk * vk;
                b1 = -2 * pA.X + 2 * vk * (vb - pA.Y);
                c = pA.X * pA.X + (vb - pA.Y) * (vb - pA.Y) - height * height;
                vp1x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
                vp1y = vk * vp1x + vb;
                vp2x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
                vp2y = vk * vp2x + vb;
                // Math.Sqrt of a negative discriminant gives NaN; this is the condition that
                // triggers a wider tolerance and another pass.
                if (double.IsNaN(vp1x) || double.IsNaN(vp2x) || double.IsNaN(vp1y) || double.IsNaN(vp2y))
                {
                    offset = Math.Max(offset * 10, double.Epsilon);//安全性判断
                    continue;
                }

                b2 = pB.Y - vk * pB.X;
                a = 1 + vk * vk;
                b1 = -2 * pB.X + 2 * vk * (b2 - pB.Y);
                c = pB.X * pB.X + (b2 - pB.Y) * (b2 - pB.Y) - height * height;
                vp3x = (-1 * b1 + Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
                vp3y = vk * vp3x + b2;
                vp4x = (-1 * b1 - Math.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
                vp4y = vk * vp4x + b2;
                if (!(double.IsNaN(vp3x) || double.IsNaN(vp4x) || double.IsNaN(vp3y) || double.IsNaN(vp4y)))
                {
                    break;
                }
                offset = Math.Max(offset * 10, double.Epsilon);//安全性判断
            }
            #region 判断后并添加点
            // The branches pick which root is p1 so that p1/p2 are on the +90° side of A→B. For k
            // > 0 going toward +X, that is the smaller-X root (the perpendicular slope is negative
            // there). The other three cases follow by symmetry.
            if (k > 0)
            {
                if (pA.X < pB.X)
                {
                    if (vp1x < vp2x)
                    {
                        p1.X = vp1x;
                        p1.Y = vp1y;
                        res.Add(p1);
                        p2.X = vp3x;
                        p2.Y = vp3y;
                        res.Add(p2);
                        p3.X = vp2x;
                        p3.Y = vp2y;
                        res.Add(p3);
                        p4.X = vp4x;
                        p4.Y = vp4y;
                        res.Add(p4);
                    }
                    else
                    {
                        p1.X = vp2x;
                        p1.Y = vp2y;
                        res.Add(p1);
                        p2.X = vp4x;
                        p2.Y = vp4y;
                        res.Add(p2);
                        p3.X = vp1x;
                        p3.Y = vp1y;
                        res.Add(p3);
                        p4.X = vp3x;
                        p4.Y = vp3y;
                        res.Add(p4);
                    }
                }
                else
                {
                    if (vp1x < vp2x)
                    {
                        p1.X = vp2x;
                        p1.Y = vp2y;
                        res.Add(p1);
                        p2.X = vp4x;
                        p2.Y = vp4y;
                        res.Add(p2);
                        p3.X = vp1x;
                        p3.Y = vp1y;
                        res.Add(p3);
                        p4.X = vp3x;
                        p4.Y = vp3y;
                        res.Add(p4);
                    }
                    else
                    {
                        p1.X = vp1x;
                        p1.Y = vp1y;
                        res.Add(p1);
                        p2.X = vp3x;
                        p2.Y = vp3y;
                        res.Add(p2);
                        p3.X = vp2x;
                        p3.Y = vp2y;
                        res.Add(p3);
                        p4.X = vp4x;
                        p4.Y = vp4y;
                        res.Add(p4);
                    }

                }
            }
            else if (k < 0)
            {
                // For k < 0 going toward +X, the +90° side has the larger X, so the larger root is
                // taken as p1.
                if (pA.X < pB.X)
                {
                    if (vp1x < vp2x)
                    {
                        p1.X = vp2x;
                        p1.Y = vp2y;
                        res.Add(p1);
                        p2.X = vp4x;
                        p2.Y = vp4y;
                        res.Add(p2);
                        p3.X = vp1x;
                        p3.Y = vp1y;
                        res.Add(p3);
                        p4.X = vp3x;
                        p4.Y = vp3y;
                        res.Add(p4);
                    }
                    else
                    {
                        p1.X = vp1x;
                        p1.Y = vp1y;
                        res.Add(p1);
                        p2.X = vp3x;
                        p2.Y = vp3y;
                        res.Add(p2);
                        p3.X = vp2x;
                        p3.Y = vp2y;
                        res.Add(p3);
                        p4.X = vp4x;
                        p4.Y = vp4y;
                        res.Add(p4);
                    }
                }
                else
                {
                    if (vp1x < vp2x)
                    {
                        p1.X = vp1x;
                        p1.Y = vp1y;
                        res.Add(p1);
                        p2.X = vp3x;
                        p2.Y = vp3y;
                        res.Add(p2);
                        p3.X = vp2x;
                        p3.Y = vp2y;
                        res.Add(p3);
                        p4.X = vp4x;
                        p4.Y = vp4y;
                        res.Add(p4);
                    }
                    else
                    {
                        p1.X = vp2x;
                        p1.Y = vp2y;
                        res.Add(p1);
                        p2.X = vp4x;
                        p2.Y = vp4y;
                        res.Add(p2);
                        p3.X = vp1x;
                        p3.Y = vp1y;
                        res.Add(p3);
                        p4.X = vp3x;
                        p4.Y = vp3y;
                        res.Add(p4);
                    }

                }

            }
            #endregion
            return res;
        }

        public static List<Point> GetOffsetLine(string pA, string pB, double height, double offset)
        {
            return GetOffsetLine(Point.Parse(pA), Point.Parse(pB), height, offset);
        }
        #endregion

        #region 点位置转换相关函数--类转point的点0030 直线的转换
        /// <summary>
        /// Input is "x,y x,y ..." with single spaces between points; CRLF also counts as a
        /// separator. Each token needs at least two comma-separated numbers.
        /// </summary>
        public static List<Point1> PointToLines(string points)
        {
            points = points.Trim().Replace("\r\n", " ");
            string[] vs = points.Split(' ');
            List<Point1> pList = new List<Point1>();
            for (int i = 0; i < vs.Length; i++)
            {
                string[] vs1 = vs[i].Split(',');
                Point1 p1 = new Point1(double.Parse(vs1[0]), double.Parse(vs1[1]));
                pList.Add(p1);
            }

            return pList;
        }
        #endregion

        //获取两条线段的关系,返回值格式为 [状态,交点X,交点Y]
        public static string Get2LineState(string p1, string p2, string p3, string p4, double offset)
        {
            GetBreakLine getBreakLine = new GetBreakLine(offset);
            return getBreakLine.Get2LineState(p1, p2, p3, p4);
        }


        #region 线面打断算法获取所有线的断点
        //获取所有线的断点
        public static System.Collections.ArrayList GetAllBreakLineA(string thelist, double offset)
        {
            GetBreakLine getBreakLine = new GetBreakLine(offset);
            return getBreakLine.GetAllBreakLineA(thelist);
        }
        public static string GetAllBreakLineB(string thelist, double offset)
        {
            GetBreakLine getBreakLine = new GetBreakLine(offset);
            return getBreakLine.GetAllBreakLineB(thelist);
        }

        #endregion

        #region 相关函数

        #region 判断点是否在线上
        /// <summary>
        /// 判断点是否在线上
        /// </summary>
        /// <param name="p">要判断点的坐标</param>
        /// <param name="pA">线端A坐标</param>
        /// <param name="pB">线段B坐标</param>
        /// <param name="offset">偏移量</param>
        /// <returns>是否在线段上</returns>
        public static bool GetPointIsInLine(Point1 p, Point1 pA, Point1 pB, double offset)
        {
            // Exact endpoint match is accepted first, since the strict projection tests below
            // reject both endpoints.
            if ((p.X == pA.X && p.Y == pA.Y) || (p.X == pB.X && p.Y == pB.Y))//端点
            {
                return true;
            }
            // The dot product gives the projection of p onto AB. r <= 0 means p lies at or before
            // A, and r >= d means at or beyond B. A zero-length segment has d = 0 and is rejected
            // unless p equals an endpoint exactly.
            double r = (pB.X - pA.X) * (p.X - pA.X) + (pB.Y - pA.Y) * (p.Y - pA.Y);
            if (r <= 0) return false;
            double d = (pB.X - pA.X) * (pB.X - pA.X) + (pB.Y - pA.Y) * (pB.Y - pA.Y);
            if (r >= d) return false;
            double s = r / d;
            var px = pA.X + (pB.X - pA.X) * s;
            var py = pA.Y + (pB.Y - pA.Y) * s;
            // Perpendicular distance to the foot point, compared with offset. For A(0,0), B(10,0)
            // and p(5,0.5), the distance is 0.5, so the result is true for offset 1.
            return Math.Sqrt((p.X - px) * (p.X - px) + (py - p.Y) * (py - p.Y)) <= offset;
        }
        public static bool GetPointIsInLine(string p, string pA, string pB, double offset)
        {
            return GetPointIsInLine(Point1.ParsePoint2(p), Point1.ParsePoint2(pA), Point1.ParsePoint2(pB), offset);
        }
        #endregion

        #region 判断点是否在多边形内及判断线是否在多边形内

        /// <summary>
        /// 判断点是否在多边形pList中  这个函数好用
        /// </summary>
        /// <param name="p1">点坐标</param>
        /// <param name="polyPointList">多边形点集</param>
        /// <returns>返回0:边线上,1:多边形内,2:多边形外</returns>
        public static int IsPointInPoly(Point1 p1, List<Point1> polyPointList)
        {
            double x = p1.X;
            double y = p1.Y;

            bool isInside = false;

            //获取多边形点数量
            int i, j, count = polyPointList.Count;
            j = count - 1;
            for (i = 0; i < count; i++)
            {
                double x1 = polyPointList[i].X;
                double y1 = polyPointList[i].Y;
                double x2 = polyPointList[j].X;
                double y2 = polyPointList[j].Y;
                // Only an exact vertex match reports the boundary; there is no tolerance.
                if ((x1 == x && y1 == y) || (x2 == x && y2 == y))
                {
                    return 0;//在端点上返回0    
                }
                // Half-open Y test (one end strict, the other inclusive) counts a vertex shared by
                // two crossing edges once. It also never lets a horizontal edge reach the division
                // below.
                if ((y1 < y && y2 >= y) || (y1 >= y && y2 < y))
                {
                    //求出过(x,y)的水平线与这条边的交点的X坐标
                    double x3 = x1 + (y - y1) * (x2 - x1) / (y2 - y1);
                    //判断求出的坐标=需要判断的坐标                    
                    if (x3 == x)
                    {
                        // The horizontal line through the point hits this edge exactly at the
                        // point, so it is on the boundary. A point on a horizontal edge is never
                        // detected here.
                        return 0;
                    }
                    // Counts only crossings to the right of the point; an odd total means inside.
                    if (x3 > x)
                    {
                        isInside = !isInside;
                    }
                }
                j = i;
            }

            return isInside ? 1 : 2;
        }
        public static int IsPointInPoly(string p1, string polyPointList)
        {
            return IsPointInPoly(Point1.ParsePoint2(p1), PointToLines(polyPointList));
        }

        /// <summary>
        /// 判断线段是否在pList之内
        /// </summary>
        /// <param name="p1">线端起点</param>
        /// <param name="p2">线段结束点</param>
        /// <param name="pList">多边形点集</param>
        /// <returns>是否</returns>
        public static bool IsLineInPoly(Point1 p1, Point1 p2, List<Point1> pList)
        {
            // Only the two endpoints are tested. A boundary result (0) counts as not inside, and a
            // segment leaving and re-entering a concave polygon still returns true.
            int q1 = IsPointInPoly(p1, pList);
            int q2 = IsPointInPoly(p2, pList);
            if (q1 == 1 && q2 == 1)
            {
                return true;
            }
            return false;
        }
        public static bool IsLineInPoly(string p1, string p2, string pList)
        {
            return IsLineInPoly(Point1.ParsePoint2(p1), Point1.ParsePoint2(p2), PointToLines(pList));
        }
        #endregion

        #region 射线判断法，判断点是否位于多边形内
        /// <summary>
        /// 射线判断法，判断点是否位于多边形内
        /// </summary>
        /// <param name="checkPoint">要判断点坐标</param>
        /// <param name="polygonPoints">多边形点集内</param>
        /// <returns>返回是否存在</returns>
        public static bool IsInPolygon2(Point1 checkPoint, List<Point1> polygonPoints)
        {
            int counter = 0;
            int i;
            double xinters;
            Point1 p1, p2;
            int pointCount = polygonPoints.Count;
            // Needs at least one vertex. The loop wraps with i % count to close the polygon.
            p1 = polygonPoints[0];

            for (i = 1; i <= pointCount; i++)
            {
                p2 = polygonPoints[i % pointCount];
                // Half-open Y range: min exclusive, max inclusive, so a vertex shared by two edges
                // is counted once.
                if (checkPoint.Y > Math.Min(p1.Y, p2.Y))
                {
                    if (checkPoint.Y <= Math.Max(p1.Y, p2.Y))
                    {
                        if (checkPoint.X <= Math.Max(p1.X, p2.X))
                        {
                            // Horizontal edges are skipped; they never change the crossing parity.
                            if (p1.Y != p2.Y)
                            {
                                xinters = (checkPoint.Y - p1.Y) * (p2.X - p1.X) / (p2.Y - p1.Y) + p1.X;
                                // For a vertical edge, passing the X <= max test already places it
                                // to the right.
                                if (p1.X == p2.X || checkPoint.X <= xinters)
                                {
                                    counter++;
                                }
                            }
                        }

                    }
                }
                p1 = p2;
            }
            // Even crossings means outside; boundary points have no separate result here.
            if (counter % 2 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        public static bool IsInPolygon2(string checkPoint, string polygonPoints)
        {
            return IsInPolygon2(Point1.ParsePoint2(checkPoint), PointToLines(polygonPoints));
        }
        #endregion

        #region 判断点是否在多边形内,算法的思想 当一个点和多边形的任意一条边相交的时候
        /// <summary>
        /// 判断点是否在多边形内,算法的思想是：从该点作一条垂直于X轴的直线，根据该点穿过多边形的边界次数来判断。
        /// 当一个点和多边形的任意一条边相交的时候，从那个与该点相交的那个点开始往一个方向走，到离他最近的那一个点，
        /// 如果次数是奇数，证明那个点在多边形内（根据射线法/穿越法可以得出该结论）如果判断多边形是否紧邻相同的两条边相交
        /// </summary>
        /// <param name="point">要判断的点的坐标</param>
        /// <param name="pts">多边形的点集</param>
        /// <returns>返回点是否在多边形内</returns>
        public static bool isPointInPolygon(Point1 point, List<Point1> pts)
        {
            if (point == null || pts == null) return false;
            int N = pts.Count;
            // Points on an edge or vertex always return this value (true).
            bool boundOrVertex = true; //如果点位于多边形的顶点或边上，也算做点在多边形内，直接返回true
            int intersectCount = 0;    //cross points count of x 
            // Tolerance for the point lying on a sloped edge.
            double precision = 2e-10; //浮点类型计算时候与0比较时候的容差
            Point1 p1, p2;//neighbour bound vertices           
            Point1 p = point;  //测试点

            p1 = pts[0];    //left vertex        
            // The ray goes from the point toward +Y. Edges are walked as p1→p2 with i % N wrapping
            // back to vertex 0.
            for (int i = 1; i <= N; ++i)    //check all rays
            {
                if (p.X.Equals(p1.X) && p.Y.Equals(p1.Y))
                {
                    return boundOrVertex;   //p is an vertex
                }

                p2 = pts[i % N];    //right vertex            
                // Edges entirely left or right of the point's X cannot meet a vertical ray.
                if (p.X < Math.Min(p1.X, p2.X) || p.X > Math.Max(p1.X, p2.X))
                { //ray is outside of our interests        
                    p1 = p2;
                    continue;   //next ray left point
                }

                if (p.X > Math.Min(p1.X, p2.X) && p.X < Math.Max(p1.X, p2.X))
                { //ray is crossing over by the algorithm (common part of)
                    if (p.Y <= Math.Max(p1.Y, p2.Y))
                    {  //x is before of ray
                        if (p1.X == p2.X && p.Y >= Math.Min(p1.Y, p2.Y))
                        {   //overlies on a vertical ray
                            return boundOrVertex;
                        }

                        if (p1.Y == p2.Y)
                        {   //ray is horizontal                        
                            if (p1.Y == p.Y)
                            {  //overlies on a horizontal ray
                                return boundOrVertex;
                            }
                            else
                            {//before ray
                                // A horizontal edge strictly above the point with the point's X
                                // strictly inside its span is one crossing.
                                ++intersectCount;
                            }
                        }
                        else
                        {   //cross point on the left side
                            // Y of the edge at the point's X, despite the variable name.
                            double xinters = (p.X - p1.X) * (p2.Y - p1.Y) / (p2.X - p1.X) + p1.Y;//cross point of y
                            if (Math.Abs(p.Y - xinters) < precision)
                            {   //overlies on a ray
                                return boundOrVertex;
                            }

                            if (p.Y < xinters)
                            {   //before ray
                                ++intersectCount;
                            }
                        }
                    }
                }
                else
                {   //special case when ray is crossing through the vertex
                    // The ray passes exactly through vertex p2. When p1 and p3 lie on opposite X
                    // sides (or on it) the ray crosses, counted once; when both lie on the same
                    // side it only touches, counted twice so parity is unchanged.
                    if (p.X == p2.X && p.Y <= p2.Y)
                    {   //p crossing over p2                      
                        Point1 p3 = pts[(i + 1) % N]; //next vertex
                        if (p.X >= Math.Min(p1.X, p3.X) && p.X <= Math.Max(p1.X, p3.X))
                        {   //p.x lies between p1.x & p3.x
                            ++intersectCount;
                        }
                        else
                        {
                            intersectCount += 2;
                        }
                    }
                }
                p1 = p2;    //next ray left point
            }

            if (intersectCount % 2 == 0)
            {//偶数在多边形外
                return false;
            }
            else
            { //奇数在多边形内
                return true;
            }
        }
        public static bool isPointInPolygon(string point, string pts)
        {
            return isPointInPolygon(Point1.ParsePoint2(point), PointToLines(pts));
        }
        #endregion
        #endregion

        #region md5加密字符串
        /// <summary>
        /// Returns 32 uppercase hex characters without dashes, from the UTF-8 bytes. Any exception
        /// (a null value included) shows its message and returns an empty string.
        /// </summary>
        public static string MD5(string value)
        {
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(value);
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] cs = md5.ComputeHash(data);
                return BitConverter.ToString(cs).Replace("-", "");
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message);
                return "";
            }
        }
        #endregion

        #region 获取鼠标是否按着

        public static bool GetMouseLeftIsDown()
        {
            // Virtual key 0x01 is the left button. The check reflects the physical state at call
            // time, not a queued message.
            if (GetAsyncKeyState(0x01) < 0)
            {
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// 获取线条打断部分
        /// </summary>
        public class GetBreakLine
        {
            /// <summary>
            /// Shared tolerance for "same point", "on segment" and "vertical" tests across this
            /// class.
            /// </summary>
            public double offset = 0.02;
            public GetBreakLine(double offset)
            {
                this.offset = offset;
            }

            /// <summary>
            /// True when the segments share exactly one endpoint (within offset) and neither
            /// segment's other end lies on the other segment, i.e. they touch end to end without
            /// overlapping.
            /// </summary>
            public bool is一点交(point p1, point p2, point p3, point p4)
            {
                if (p1.is相同点(p3, offset))
                {
                    if ((!(p2.is在线段上(p3, p4, offset)))
                        &&
                        (!(p4.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p1.is相同点(p4, offset))
                {
                    if ((!(p2.is在线段上(p3, p4, offset)))
                        &&
                        (!(p3.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p2.is相同点(p3, offset))
                {
                    if ((!(p1.is在线段上(p3, p4, offset)))
                        &&
                        (!(p4.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p2.is相同点(p4, offset))
                {
                    if ((!(p1.is在线段上(p3, p4, offset)))
                        &&
                        (!(p3.is在线段上(p1, p2, offset))))
                        return true;
                }
                return false;


            }
            public class Line
            {

                public Point A;
                public Point B;


            }
            public class Point
            {
                public double X = 0;
                public double Y = 0;
                public Point()
                {
                }

                public Point(double x, double y)
                {
                    X = x;
                    Y = y;
                }

                /// <summary>
                /// Expects "x y" separated by one space. Any other part count gives (0,0), and null
                /// gives null.
                /// </summary>
                public static Point Parse(string source)
                {
                    Point point = new Point();
                    if (source == null)
                    {
                        return null;
                    }
                    string[] vs1 = source.Split(' ');
                    if (vs1.Length == 2)
                    {
                        point.X = double.Parse(vs1[0]);
                        point.Y = double.Parse(vs1[1]);
                    }
                    return point;
                }
                /// <summary>
                /// Accepts "x,y" or "[x,y]"; extra comma parts are ignored. Fewer than two parts
                /// gives (0,0), and null gives null.
                /// </summary>
                public static Point ParsePoint2(string source)
                {
                    Point point = new Point();
                    if (source == null)
                    {
                        return null;
                    }
                    source = source.Replace("[", "");
                    source = source.Replace("]", "");
                    string[] vs1 = source.Split(',');
                    if (vs1.Length > 1)
                    {
                        point.X = double.Parse(vs1[0]);
                        point.Y = double.Parse(vs1[1]);
                    }
                    return point;
                }

                public override string ToString()
                {
                    return string.Format("X:{0} Y:{1}", X, Y);
                }

                public static double Distance(Point p1, Point p2)
                {
                    double dx = p1.X - p2.X;
                    double dy = p1.Y - p2.Y;
                    return Math.Sqrt(dx * dx + dy * dy);
                }



                /// <summary>
                /// Strict: a distance exactly equal to wcz is not the same point.
                /// </summary>
                public bool is相同点(Point p2, double wcz)
                {
                    return Distance(this, p2) < wcz;
                }

                // 判断一个点是否在线段上
                public bool is在线段上(Point p1, Point p2, double wcz)
                {
                    double len = Distance(p1, p2);
                    double d1 = Distance(this, p1);
                    double d2 = Distance(this, p2);
                    // Tests the detour excess d1+d2-len rather than the perpendicular distance.
                    // For (0,0)-(10,0) and point (5,1) the excess is 0.198, so with 0.02 the point
                    // is not on the segment.
                    return d1 + d2 - len < wcz;
                }
            }
            public class point
            {
                public double x = 0;
                public double y = 0;
                public point()
                {
                }

                public bool is相同点(point p2, double wcz)
                {
                    return getlength(this, p2) < wcz;
                }

                // 判断一个点是否在线段上
                public bool is在线段上(point p1, point p2, double wcz)
                {
                    double len = getlength(p1, p2);
                    double d1 = getlength(this, p1);
                    double d2 = getlength(this, p2);
                    return d1 + d2 - len < wcz;
                }

                public static double getlength(point p1, point p2)
                {
                    double dx = p1.x - p2.x;
                    double dy = p1.y - p2.y;
                    return Math.Sqrt(dx * dx + dy * dy);
                }

                public static point ParsePoint2(string source)
                {
                    point p = new point();
                    if (source == null)
                    {
                        return null;
                    }
                    source = source.Replace("[", "");
                    source = source.Replace("]", "");
                    string[] vs1 = source.Split(',');
                    if (vs1.Length > 1)
                    {
                        p.x = double.Parse(vs1[0]);
                        p.y = double.Parse(vs1[1]);
                    }
                    return p;
                }

                public override string ToString()
                {
                    return string.Format("X:{0} Y:{1}", x, y);
                }
            }
            #region 算法本身
            /// <summary>
            /// Unparseable text reads as 0 instead of throwing.
            /// </summary>
            public static double toDouble(string theValue)
            {
                double d = 0;
                if (double.TryParse(theValue, out d))
                {
                    return d;
                }
                else
                {
                    return 0;
                }
            }

            /// <summary>
            /// 根据区分符号来分割集合中的数据
            /// 此函数一般用来分割点集合中y的值
            /// </summary>
            /// <param name="s">想要分割的函数 例如(X : Y)后面的格式</param>
            /// <param name="thefgchar">区分符号</param>
            /// <returns></returns>
            public static List<string> split(string s, char thefgchar)
            {
                // Consecutive separators leave no empty entries, and each part is trimmed.
                return s.Split(thefgchar).Select(p => p.Trim()).Where(p2 => p2.Length > 0).ToList();
            }

            public static List<Line> PointToLine(string points)
            {
                // Commas become spaces, so "x1,y1 x2,y2" yields four numbers per line. The number
                // count must be a multiple of four.
                string p = points.Trim().Replace(",", " ");

                System.Collections.Generic.List<string> vs = split(p, ' ');

                List<Line> pList = new List<Line>();
                for (int i = 0; i < vs.Count; i += 4)
                {
                    Line l = new Line();
                    l.A = new Point();
                    l.A.X = toDouble(vs[i]);
                    l.A.Y = toDouble(vs[i + 1]);


                    l.B = new Point();
                    l.B.X = toDouble(vs[i + 2]);
                    l.B.Y = toDouble(vs[i + 3]);
                    pList.Add(l);
                }

                return pList;
            }

            public static string LineToPoint(List<Line> lines)
            {
                string result = "";
                foreach (var item in lines)
                {
                    // Writes "ax,ay bx,by " with a trailing space; PointToLine reads this format
                    // back.
                    result += item.A.X.ToString() + "," + item.A.Y.ToString() + " " + item.B.X + "," + item.B.Y + " ";
                }

                return result;
            }
            public bool is一点交(Point p1, Point p2, Point p3, Point p4)
            {
                if (p1.is相同点(p3, offset))
                {
                    if ((!(p2.is在线段上(p3, p4, offset)))
                        &&
                        (!(p4.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p1.is相同点(p4, offset))
                {
                    if ((!(p2.is在线段上(p3, p4, offset)))
                        &&
                        (!(p3.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p2.is相同点(p3, offset))
                {
                    if ((!(p1.is在线段上(p3, p4, offset)))
                        &&
                        (!(p4.is在线段上(p1, p2, offset))))
                        return true;
                }
                if (p2.is相同点(p4, offset))
                {
                    if ((!(p1.is在线段上(p3, p4, offset)))
                        &&
                        (!(p3.is在线段上(p1, p2, offset))))
                        return true;
                }
                return false;


            }
            /// <summary>
            /// Sorts each interval, then reports disjoint only when they are separated by more than
            /// offset. For [0,1] and [1.5,3] with offset 0.02 the result is true.
            /// </summary>
            public bool is不相交(double y1, double y2, double y3, double y4)
            {
                double temp = 0;
                if (y1 > y2)
                {
                    temp = y1;
                    y1 = y2;
                    y2 = temp;
                }
                if (y3 > y4)
                {
                    temp = y3;
                    y3 = y4;
                    y4 = temp;
                }

                if (y2 < y3 - offset)
                    return true;
                else if (y4 < y1 - offset)
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// True when one interval ends where the other begins (within offset) and they do not
            /// start together, i.e. the intervals touch at one end only.
            /// </summary>
            public bool is一点交(double y1, double y2, double y3, double y4)
            {
                double temp = 0;
                if (y1 > y2)
                {
                    temp = y1;
                    y1 = y2;
                    y2 = temp;
                }
                if (y3 > y4)
                {
                    temp = y3;
                    y3 = y4;
                    y4 = temp;
                }
                if (Math.Abs(y2 - y3) < offset && y1 < y3)
                    return true;
                else if (Math.Abs(y4 - y1) < offset && y3 < y1)
                    return true;
                else
                    return false;
            }
            /// <summary>
            /// 判断线段1（p1,p2）,是否与线段2(p3,p4)相交
            /// </summary>
            /// <param name="p1"></param>
            /// <param name="p2"></param>
            /// <param name="p3"></param>
            /// <param name="p4"></param>
            /// <returns>
            /// 无交叉   ->  1;
            /// 有交叉   ->  2;
            /// 1交点位于p2！=p3——》非p2--p3的凹角     ->  3;
            /// 1交点位于p2！=p3——》是p2--p3的凹角     ->  4;
            /// 线段1，线段2在同一直线上                      ->  5;
            /// 是个未知情况                               ->  6;
            /// 线段一是一个点,比如(p1,p1) 或者 线段二是一个点,比如(p3,p3)   ->  7;
            /// </returns>
            private int getjszt(point p1, point p2, point p3, point p4, ref point result)
            {
                offset = 0.01;
                System.Windows.MessageBox.Show(offset + "");
                System.Windows.MessageBox.Show(p1.ToString());
                System.Windows.MessageBox.Show(p2.ToString());
                System.Windows.MessageBox.Show(p3.ToString());
                System.Windows.MessageBox.Show(p4.ToString());
                double k1 = 0;
                double k2 = 0;
                double b1 = 0;
                double b2 = 0;
                if (Math.Abs(p1.x - p2.x) < offset)
                {
                    //线段1与Y轴平行                
                    if (Math.Abs(p3.x - p4.x) < offset)
                    {
                        /*******************************/
                        //线段1，线段2与Y轴平行                   
                        /*******************************/
                        if (Math.Abs(p1.x - p3.x) < offset)
                        {
                            //线段1，线段2共线;                       
                            if (is不相交(p1.y, p2.y, p3.y, p4.y))
                                return 1;
                            else if (is一点交(p1.y, p2.y, p3.y, p4.y))
                                return 5;
                            else
                                return 6;
                        }
                        else
                        {
                            //线段1与线段2在Y轴不在同一直线上;
                            return 7;
                        }
                    }
                    else
                    {
                        /*******************************/
                        //线段1与y轴平行;线段2不与y轴平行；                 
                        /*******************************/                        
                        k2 = (p3.y - p4.y) / (p3.x - p4.x);
                        b2 = p3.y - k2 * p3.x;
                        /*****************************************************/
                        //判断线段1与线段2是否有一个点位于另一个线段之上；
                        /*****************************************************/
                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        result = new point();
                        result.x = p1.x;
                        result.y = k2 * result.x + b2;
                        if (result.is在线段上(p3, p4, offset) && result.is在线段上(p1, p2, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                }
                else
                {
                    k1 = (p1.y - p2.y) / (p1.x - p2.x);
                    b1 = p1.y - k1 * p1.x;
                    if (Math.Abs(p3.x - p4.x) < offset)
                    {
                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        result = new point();
                        result.x = p3.x;
                        result.y = k1 * result.x + b1;
                        if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                    else
                    {
                        k2 = (p3.y - p4.y) / (p3.x - p4.x);
                        b2 = p3.y - k2 * p3.x;
                        if (Math.Abs(k1 - k2) < 0.000001)
                        {
                            if (Math.Abs(b1 - b2) < offset)
                            {
                                if (is一点交(p1, p2, p3, p4))
                                    return 5;
                                else if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                                {
                                    return 6;
                                }
                                return 1;
                            }
                            else
                            {
                                return 7;
                            }
                        }
                        else
                        {
                            if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                            {
                                return 4;
                            }
                            if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                            {
                                return 3;
                            }
                            result = new point();
                            result.x = (b2 - b1) / (k1 - k2);
                            result.y = k1 * result.x + b1;
                            if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                            {
                                return 2;
                            }
                            return 1;
                        }
                    }
                }
            }
            private int Get2LineState怀疑顺序不对(Point p1, Point p2, Point p3, Point p4, ref Point result)
            {
                //线段不分顺序

                double k1 = 0;
                double k2 = 0;
                double b1 = 0;
                double b2 = 0;
                if (Math.Abs(p1.X - p2.X) < offset)
                {
                    //线段1与Y轴平行                
                    if (Math.Abs(p3.X - p4.X) < offset)
                    {
                        /*******************************/
                        //线段1，线段2与Y轴平行                   
                        /*******************************/
                        if (Math.Abs(p1.X - p3.X) < offset)
                        {
                            //线段1，线段2共线;                       
                            if (is不相交(p1.Y, p2.Y, p3.Y, p4.Y))
                                return 1;
                            else if (is一点交(p1.Y, p2.Y, p3.Y, p4.Y))
                                return 5;
                            else
                                return 6;
                        }
                        else
                        {
                            //线段1与线段2在Y轴不在同一直线上;
                            return 7;
                        }
                    }
                    else
                    {
                        /*******************************/
                        //线段1与y轴平行;线段2不与y轴平行；                 
                        /*******************************/                        
                        k2 = (p3.Y - p4.Y) / (p3.X - p4.X);
                        b2 = p3.Y - k2 * p3.X;
                        /*****************************************************/
                        //判断线段1与线段2是否有一个点位于另一个线段之上；
                        /*****************************************************/


                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        result = new Point();
                        result.X = p1.X;
                        result.Y = k2 * result.X + b2;
                        if (result.is在线段上(p3, p4, offset) && result.is在线段上(p1, p2, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                }
                else
                {
                    k1 = (p1.Y - p2.Y) / (p1.X - p2.X);
                    b1 = p1.Y - k1 * p1.X;
                    if (Math.Abs(p3.X - p4.X) < offset)
                    {
                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        result = new Point();
                        result.X = p3.X;
                        result.Y = k1 * result.X + b1;
                        if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                    else
                    {
                        k2 = (p3.Y - p4.Y) / (p3.X - p4.X);
                        b2 = p3.Y - k2 * p3.X;
                        if (Math.Abs(k1 - k2) < 0.000001)
                        {
                            if (Math.Abs(b1 - b2) < offset)
                            {
                                if (is一点交(p1, p2, p3, p4))
                                    return 5;
                                else if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                                {
                                    return 6;
                                }
                                return 1;
                            }
                            else
                            {
                                return 7;
                            }
                        }
                        else
                        {
                            if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                            {
                                return 4;
                            }
                            if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                            {
                                return 3;
                            }
                            result = new Point();
                            result.X = (b2 - b1) / (k1 - k2);
                            result.Y = k1 * result.X + b1;
                            if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                            {
                                return 2;
                            }
                            return 1;
                        }
                    }
                }
            }
            /// <summary>
            /// 获取两条线的直线关系
            /// </summary>
            /// <param name="p1">线段一的开始点1</param>
            /// <param name="p2">线段一的结束点2</param>
            /// <param name="p3">线段二的开始点3</param>
            /// <param name="p4">线段二的结束点4</param>
            /// <param name="result">返回的结果</param>
            /// <returns>返回值 ——》 
            /// 直线无交叉\正常情况   ->  1;
            /// 直线有交叉情况  ->  2;
            /// 返回相连的一个点     ->  4;
            /// 有切点的情况      ->  3;
            /// 线段一、线段二在一条直线 ->  5;
            /// 线段一、线段二不在一条直线 -> 7;
            /// 同一条线段     -> 6;
            /// </returns>
            private int Get2LineState(Point p1, Point p2, Point p3, Point p4, ref Point result)
            {
                // Return codes: 1 no crossing, 2 crossing (point in result), 3 an endpoint lies on
                // the other segment, 4 shared endpoint, 5 collinear touching at one end, 6
                // collinear overlap, 7 parallel on different lines.
                double k1 = 0;
                double k2 = 0;
                double b1 = 0;
                double b2 = 0;
                //端点相连时直接返回相连的点
                if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset))
                {
                    result = new Point(p1.X, p1.Y);
                    return 4;
                }
                if (p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                {
                    result = new Point(p2.X, p2.Y);
                    return 4;
                }
                // "Vertical" means the X difference is below offset, not exactly zero; this keeps
                // k1 below finite.
                if (Math.Abs(p1.X - p2.X) < offset)
                {
                    //线段1与Y轴平行                
                    if (Math.Abs(p3.X - p4.X) < offset)
                    {
                        /*******************************/
                        //线段1，线段2与Y轴平行                   
                        /*******************************/
                        if (Math.Abs(p1.X - p3.X) < offset)
                        {
                            //线段1，线段2共线;                       
                            if (is不相交(p1.Y, p2.Y, p3.Y, p4.Y))
                                return 1;
                            else if (is一点交(p1.Y, p2.Y, p3.Y, p4.Y))
                                return 5;
                            else
                                return 6;
                        }
                        else
                        {
                            //线段1与线段2在Y轴不在同一直线上;
                            return 7;
                        }
                    }
                    else
                    {
                        /*******************************/
                        //线段1与y轴平行;线段2不与y轴平行；                 
                        /*******************************/


                        k2 = (p3.Y - p4.Y) / (p3.X - p4.X);
                        b2 = p3.Y - k2 * p3.X;
                        // Line intersection at segment 1's X, computed before the checks. With
                        // code 3 it is the line crossing, not necessarily the touching endpoint.
                        result = new Point();
                        result.X = p1.X;
                        result.Y = k2 * result.X + b2;

                        /*****************************************************/
                        //判断线段1与线段2是否有一个点位于另一个线段之上；
                        /*****************************************************/

                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        // Code 2 only when the line crossing lies within both segments by the
                        // detour test.
                        if (result.is在线段上(p3, p4, offset) && result.is在线段上(p1, p2, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                }
                else
                {
                    k1 = (p1.Y - p2.Y) / (p1.X - p2.X);
                    b1 = p1.Y - k1 * p1.X;

                    if (Math.Abs(p3.X - p4.X) < offset)//线段2与Y轴平行，则线段1和2最多一个交点,但是可能这个交点在端点处         
                    {
                        result = new Point();
                        result.X = p3.X;
                        result.Y = k1 * result.X + b1;

                        //判断线段1与线段2是否有一个点位于另一个线段之上；
                        if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                        {
                            return 4;
                        }
                        if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                        {
                            return 3;
                        }
                        if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                        {
                            return 2;
                        }
                        return 1;
                    }
                    else
                    {
                        k2 = (p3.Y - p4.Y) / (p3.X - p4.X);
                        b2 = p3.Y - k2 * p3.X;
                        // Absolute slope tolerance. Steep lines with close but unequal slopes can
                        // fall either side of it.
                        if (Math.Abs(k1 - k2) < 0.000001)//直线1和直线2平行;
                        {
                            // Compares Y intercepts rather than perpendicular distance, so for
                            // steep lines a small gap in intercept is a larger real gap.
                            if (Math.Abs(b1 - b2) < offset)//直线1和直线2重合
                            {
                                if (is一点交(p1, p2, p3, p4))
                                    return 5;
                                else if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                                {
                                    return 6;
                                }
                                return 1;
                            }
                            else//直线1和直线2不重合;
                            {
                                return 7;
                            }
                        }
                        else//直线1和直线2不平行,有1个交点或者延长线有1个交点
                        {
                            result = new Point();
                            result.X = (b2 - b1) / (k1 - k2);
                            result.Y = k1 * result.X + b1;
                            //判断线段1与线段2是否有一个点位于另一个线段之上；
                            if (p1.is相同点(p3, offset) || p1.is相同点(p4, offset) || p2.is相同点(p3, offset) || p2.is相同点(p4, offset))
                            {
                                return 4;
                            }
                            if (p1.is在线段上(p3, p4, offset) || p2.is在线段上(p3, p4, offset) || p3.is在线段上(p1, p2, offset) || p4.is在线段上(p1, p2, offset))
                            {
                                return 3;
                            }
                            if (result.is在线段上(p1, p2, offset) && result.is在线段上(p3, p4, offset))
                            {
                                return 2;
                            }
                            return 1;
                        }
                    }
                }
            }
            public string Get2LineState(string p1, string p2, string p3, string p4)
            {
                // For codes 1, 5, 6 and 7 on parallel or collinear pairs, result stays (0,0).
                Point result = new Point();

                int q1 = Get2LineState(Point.ParsePoint2(p1), Point.ParsePoint2(p2), Point.ParsePoint2(p3), Point.ParsePoint2(p4), ref result);
                return string.Format("[{0},{1},{2}]", q1, result.X, result.Y);
            }

            #region 获取1条直线和多条直线的交点,且处于A、B 2点之间

            /// <summary>
            /// 获取a上的点，这些点是线段a被其他所有线段切割的点
            /// </summary>
            /// <param name="tob"></param>
            /// <param name="thelist"></param>
            /// <returns></returns>
            public List<Point> get计算一条线段被其他所有线段切割的状态(Line tob, List<Line> thelist)
            {
                List<Point> points = new List<Point>();

                Point result = null;

                int q = 0;

                foreach (var item in thelist)
                {
                    q = Get2LineState(tob.A, tob.B, item.A, item.B, ref result);
                    if (q == 2)
                    {
                        points.Add(result);
                    }
                    else if (q == 3)
                    {
                        // For code 3 only an endpoint of the other segment lying on tob becomes a
                        // cut. If tob's own endpoint lies on the other segment, nothing is added.
                        if (item.A.is在线段上(tob.A, tob.B, offset))
                        {
                            points.Add(item.A);
                        }
                        else if (item.B.is在线段上(tob.A, tob.B, offset))
                        {
                            points.Add(item.B);
                        }
                    }
                }
                if (points.Count > 0)
                {
                    // Distance ordering from A must come before de-duplication, so the first-seen
                    // of near-equal points survives.
                    points = points.OrderBy(p => Point.Distance(tob.A, p)).ToList();
                }

                List<Point> listtemp = new List<Point>();
                listtemp.Add(tob.A);
                if (points.Count > 0)
                {
                    List<Point> listtemp2 = new List<Point>();
                    foreach (var item in points)
                    {
                        // Linear de-duplication within offset; the first point in distance order
                        // is kept.
                        var res = listtemp2.FirstOrDefault(p => p.is相同点(item, offset));
                        if (res == null)
                            listtemp2.Add(item);
                    }
                    listtemp.AddRange(listtemp2);
                }
                listtemp.Add(tob.B);

                return listtemp;
            }

            /// <summary>
            /// 根据点(交点 和 AB的点 )集合,组合线段
            /// </summary>
            /// <param name="thelist"></param>
            public List<Line> set组合线段(List<Point> thelist)
            {
                List<Line> res = new List<Line>();
                Point pold = null;
                foreach (var item in thelist)
                {
                    if (pold == null)
                    {
                        pold = item;
                    }
                    else
                    {
                        Line line = new Line();
                        line.A = pold;
                        line.B = item;
                        res.Add(line);
                        pold = item;
                    }
                }
                return res;
            }


            /// <summary>
            /// 获取所有线的断点
            /// </summary>
            /// <param name="thelist"></param>
            /// <param name="alllist"></param>
            /// <returns></returns>
            private System.Collections.ArrayList GetAllBreakLine(List<Line> thelist, ref List<Line> alllist)
            {
                List<Line> a = new List<Line>();
                List<List<Line>> b = new List<List<Line>>();

                List<Line> linetemp = new List<Line>();
                // Each line is cut by all the others, O(n²) pair tests. Results are index-aligned:
                // a[i] is the original and b[i] its pieces.
                for (int i = 0; i < thelist.Count; i++)
                {
                    Line A = thelist[i];
                    // linetemp is reused; this is safe because the cut method returns a new list
                    // and does not keep it.
                    linetemp.Clear();
                    for (int j = 0; j < thelist.Count; j++)
                    {
                        if (j != i)
                        {
                            Line B = thelist[j];
                            linetemp.Add(B);
                        }
                    }
                    var points = get计算一条线段被其他所有线段切割的状态(A, linetemp);
                    var theLine = set组合线段(points);
                    alllist.AddRange(theLine);
                    a.Add(A);
                    b.Add(theLine);
                }
                return new System.Collections.ArrayList() { a, b };
            }
            public System.Collections.ArrayList GetAllBreakLineA(string thelist)
            {
                List<Line> alllist = new List<Line>();

                return GetAllBreakLine(PointToLine(thelist), ref alllist);
            }
            public string GetAllBreakLineB(string thelist)
            {
                List<Line> alllist = new List<Line>();
                var res = GetAllBreakLine(PointToLine(thelist), ref alllist);
                return LineToPoint(alllist);
            }
            #endregion
            #endregion
        }

        #region Windows鼠标操作相关

        #region 鼠标
        /// <summary>
        /// 鼠标操作
        /// </summary>
        public class MouseEvent
        {
            /// <summary>
            /// Win32 mouse_event flags; they combine with bitwise OR.
            /// </summary>
            public const int MOUSEEVENTF_MOVE = 0x0001;        // 移动鼠标
            public const int MOUSEEVENTF_LEFTDOWN = 0x0002;    // 模拟鼠标左键按下
            public const int MOUSEEVENTF_LEFTUP = 0x0004;      // 模拟鼠标左键抬起
            public const int MOUSEEVENTF_RIGHTDOWN = 0x0008;   // 模拟鼠标右键按下
            public const int MOUSEEVENTF_RIGHTUP = 0x0010;     // 模拟鼠标右键抬起
            public const int MOUSEEVENTF_MIDDLEDOWN = 0x0020;  // 模拟鼠标中键按下
            public const int MOUSEEVENTF_MIDDLEUP = 0x0040;    // 模拟鼠标中键抬起
            public const int MOUSEEVENTF_ABSOLUTE = 0x8000;    // 标示是否采用绝对坐标         
            // 模拟鼠标动作
            [System.Runtime.InteropServices.DllImport("user32.dll")]
            public static extern int mouse_event(
               int dwFlags, // 鼠标动作
               int dx, // 水平位置 
               int dy, // 垂直位置 
               int cButtons, // 如果鼠标有滚动轮，则此参数为滚动轮的移动值 
               int dwExtraInfo // 与鼠标事件相关的 32 位定义值，一般为0
            );
            #region 获取鼠标坐标

            [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
            public static extern bool GetCursorPos(out PoinT pt);


            /// <summary>
            /// Layout must match the Win32 POINT: two 32-bit ints in this order.
            /// </summary>
            public struct PoinT
            {
                public int X;
                public int Y;
                public PoinT(int x, int y)
                {
                    X = x;
                    Y = y;
                }
            }


            /// 获取鼠标坐标
            /// <param name="x">X轴</param>
            /// <param name="y">Y轴</param>
            /// <returns>返回鼠标坐标</returns>
            public Point GetMousePos(int x, int y)
            {
                // The x and y arguments are not read; the result is the cursor in screen pixels.
                PoinT p = new PoinT();
                GetCursorPos(out p); //Retrieves the cursor's position, in screen coordinates
                return new Point(p.X, p.Y);
            }
            #endregion

            /// <summary>
            /// 设置鼠标坐标
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            [System.Runtime.InteropServices.DllImport("user32.dll")]

            public static extern int SetCursorPos(int x, int y);

            /// <summary>
            /// 设置鼠标坐标
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            public void SetMousePos(int x, int y)
            {
                MouseEvent.SetCursorPos(x, y);
            }

            /// <summary>
            /// 设置鼠标坐标,鼠标移动到,x,y的位置
            /// </summary>
            /// <param name="x"></param>
            /// <param name="y"></param>
            public void SetMouseMove(int x, int y)
            {
                PoinT pb = new PoinT();
                GetCursorPos(out pb); //Retrieves the cursor's position, in screen coordinates
                // Moves the cursor relative to its current screen position by (x,y), without
                // generating a click.
                MouseEvent.SetCursorPos(pb.X + x, pb.Y + y);
            }
        }
        #endregion
        #endregion

    }
}
