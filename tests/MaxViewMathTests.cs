using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using Xunit;

namespace MaxView.Tests
{
    public class MaxViewGeometryTests
    {
        static void AssertPoint(double x, double y, Point p)
        {
            // Compared to nine decimal places, since the points come from sines and divisions.
            Assert.Equal(x, p.X, 9);
            Assert.Equal(y, p.Y, 9);
        }

        [Fact]
        public void EllipsePointsTakeEvenlySpacedHeights()
        {
            // 60° steps; the heights between the two ends of the vertical axis are evened out.
            var points = MathClass.GetEllipsePoint(100, 100, 6);
            // Heights go in even steps: with 6 points they are 100, 66.67, 33.33 and 0, where a
            // circle would give 75 and 25. The x values still follow the sine of 60°, about 43.30
            // from the centre.
            double side = 50 * System.Math.Sin(System.Math.PI / 3);
            AssertPoint(50, 100, points[0]);
            AssertPoint(50 + side, 200 / 3.0, points[1]);
            AssertPoint(50 + side, 100 / 3.0, points[2]);
            AssertPoint(50, 0, points[3]);
            AssertPoint(50 - side, 100 / 3.0, points[4]);
            AssertPoint(50 - side, 200 / 3.0, points[5]);
        }

        [Fact]
        public void EllipsePointsOnAnOddCountMirrorEachOther()
        {
            // 360/7 is not a whole number of degrees: the points still go once round, evenly.
            var points = MathClass.GetEllipsePoint(100, 100, 7);
            // Point k and point 7-k mirror across x = 50, so an x of 50+a pairs with 50-a at the
            // same height.
            for (int k = 1; k < 4; k++)
                AssertPoint(100 - points[k].X, points[k].Y, points[7 - k]);
        }

        [Fact]
        public void LinePointsRunFromStartToEnd()
        {
            // Three cuts between the ends give steps of (-1,-2). The ends are included unless the
            // last argument is false.
            var points = MathClass.GetLinePoints(new Point(4, 8), new Point(0, 0), 3);
            Assert.Equal(new[] { new Point(4, 8), new Point(3, 6), new Point(2, 4), new Point(1, 2), new Point(0, 0) }, points);
            Assert.Equal(new[] { new Point(1, 2), new Point(1, 4), new Point(1, 6) }, MathClass.GetLinePoints(new Point(1, 0), new Point(1, 8), 3, false));
        }

        [Fact]
        public void RectangleCentreAndRotation()
        {
            // Corners are "x,y" strings, and the centre of (0,0)-(4,2) is (2,1).
            var centre = MathClass.GetPoint4CenterPoint("0,0", "4,0", "4,2", "0,2");
            Assert.Equal(2, centre.X, 9);
            Assert.Equal(1, centre.Y, 9);

            // A turn of 180° about (2,1) sends each corner to the opposite one and keeps the
            // corner order.
            var turned = MathClass.RotatePoint4("0,0", "4,0", "4,2", "0,2", 180);
            AssertPoint(4, 2, turned[0]);
            AssertPoint(0, 2, turned[1]);
            AssertPoint(0, 0, turned[2]);
            AssertPoint(4, 0, turned[3]);
        }

        [Fact]
        public void RayPointLiesBeyondOrShortOfB()
        {
            // The result lies on the ray from A through B, the given distance past B. (3,4) is 5
            // long, so 5 more reaches (6,8). A negative distance steps back towards A, and 0 gives
            // B itself.
            AssertPoint(6, 8, MathClass.Get2PointRayPointPos("0,0", "3,4", 5));
            AssertPoint(6, -8, MathClass.Get2PointRayPointPos("0,0", "3,-4", 5));
            AssertPoint(0, 0, MathClass.Get2PointRayPointPos("0,0", "3,4", -5));
            AssertPoint(1.5, -2, MathClass.Get2PointRayPointPos("0,0", "3,-4", -2.5));
            AssertPoint(-5, 0, MathClass.Get2PointRayPointPos("0,0", "-2,0", 3));
            AssertPoint(2, 9, MathClass.Get2PointRayPointPos("2,0", "2,4", 5));
            AssertPoint(3, 4, MathClass.Get2PointRayPointPos("0,0", "3,4", 0));
        }

        [Fact]
        public void OffsetLinesPutTheLeftSideFirst()
        {
            // The first pair is offset by (-dy,dx) scaled to the distance, which is left of the
            // direction in y-up axes. For (10,0)->(0,0) that puts the first pair at y = -2.
            Assert.Equal(new[] { new Point(-2, 0), new Point(-2, 10), new Point(2, 0), new Point(2, 10) },
                MathClass.GetOffsetLine(new Point(0, 0), new Point(0, 10), 2, 0.01));
            Assert.Equal(new[] { new Point(10, -2), new Point(0, -2), new Point(10, 2), new Point(0, 2) },
                MathClass.GetOffsetLine(new Point(10, 0), new Point(0, 0), 2, 0.01));

            var slanted = MathClass.GetOffsetLine("0,0", "4,4", System.Math.Sqrt(2), 0.01);
            AssertPoint(-1, 1, slanted[0]);
            AssertPoint(3, 5, slanted[1]);
            AssertPoint(1, -1, slanted[2]);
            AssertPoint(5, 3, slanted[3]);

            // A tolerance of 0 still ends on a level segment.
            var level = Task.Run(() => MathClass.GetOffsetLine(new Point(0, 0), new Point(10, 0), 2, 0));
            // Waiting with a 10 s limit makes a call that never returns fail the test instead of
            // hanging the run.
            Assert.True(level.Wait(10000), "GetOffsetLine did not return");
            Assert.Equal(new[] { new Point(0, 2), new Point(10, 2), new Point(0, -2), new Point(10, -2) }, level.Result);
        }

        [Fact]
        public void PointToLinesReadsSpaceAndLineSeparatedPoints()
        {
            // Leading and trailing spaces, and a CRLF between points, are all skipped as
            // separators.
            var points = MathClass.PointToLines(" 1,2 3,4\r\n5,6 ");
            Assert.Equal(new[] { 1.0, 3, 5 }, points.Select(p => p.X));
            Assert.Equal(new[] { 2.0, 4, 6 }, points.Select(p => p.Y));
        }

        [Fact]
        public void RectangleTestReadsItsFourEdges()
        {
            var rect = new MathClass.REct { Left = -1, Top = 2, Right = 3, Bottom = 4 };
            // (-1,4) sits on the left and bottom edges and counts as inside.
            Assert.True(MathClass.PointIsAtRect(new Point(-1, 4), rect));
            Assert.False(MathClass.PointIsAtRect(new Point(-1.5, 3), rect));
        }
    }

    public class MaxViewLineTests
    {
        [Fact]
        public void TwoSegmentStates()
        {
            // Vertical pairs give the same codes as their level counterparts.
            Assert.Equal("[2,2,2]", MathClass.Get2LineState("0,0", "4,4", "0,4", "4,0", 0.01));  // crossing
            Assert.Equal("[7,0,0]", MathClass.Get2LineState("0,0", "4,0", "0,1", "4,1", 0.01));  // parallel
            Assert.Equal("[4,2,2]", MathClass.Get2LineState("0,0", "2,2", "2,2", "4,0", 0.01));  // shared end
            Assert.Equal("[3,2,0]", MathClass.Get2LineState("0,0", "4,0", "2,0", "2,3", 0.01));  // an end on the other
            Assert.Equal("[6,0,0]", MathClass.Get2LineState("0,0", "4,0", "2,0", "6,0", 0.01));  // collinear, overlapping
            Assert.Equal("[1,0,0]", MathClass.Get2LineState("0,0", "1,0", "2,0", "3,0", 0.01));  // collinear, apart
            Assert.Equal("[1,2,2]", MathClass.Get2LineState("0,0", "1,1", "0,4", "4,0", 0.01));  // lines cross beyond the ends
            Assert.Equal("[6,0,0]", MathClass.Get2LineState("1,0", "1,4", "1,2", "1,6", 0.01));  // vertical, overlapping
            Assert.Equal("[7,0,0]", MathClass.Get2LineState("1,0", "1,4", "2,0", "2,4", 0.01));  // vertical, apart
        }

        [Fact]
        public void BreakLinesCutEachLineWhereOthersCrossIt()
        {
            const string lines = "0,0 4,4 0,4 4,0 5,0 5,4";
            // The first two segments cross at (2,2), and each splits there into two pieces. The
            // third is crossed by neither and stays whole. Every point is followed by a space,
            // including the last.
            Assert.Equal("0,0 2,2 2,2 4,4 0,4 2,2 2,2 4,0 5,0 5,4 ", MathClass.GetAllBreakLineB(lines, 0.01));

            // Item 0 holds the segments as read, and item 1 holds one list of pieces per segment,
            // in the same order.
            ArrayList parts = MathClass.GetAllBreakLineA(lines, 0.01);
            var originals = (List<MathClass.GetBreakLine.Line>)parts[0];
            var pieces = (List<List<MathClass.GetBreakLine.Line>>)parts[1];
            Assert.Equal(3, originals.Count);
            Assert.Equal(new[] { 2, 2, 1 }, pieces.Select(p => p.Count));
            // The first piece reuses the original's start point object rather than a copy.
            Assert.Same(originals[0].A, pieces[0][0].A);
            Assert.Equal(2, pieces[1][0].B.X);
            Assert.Equal(2, pieces[1][0].B.Y);
        }
    }

    public class MaxViewPolygonTests
    {
        // A concave pentagon: a square with a notch cut down to (2,2) from its top edge.
        const string Poly = "0,0 4,0 4,4 2,2 0,4";

        [Fact]
        public void PointOnLineWithinOffset()
        {
            // The point must lie within the offset of the segment itself. (12,0) is on the line
            // beyond its end and does not count, while an end point counts even at offset 0.
            Assert.True(MathClass.GetPointIsInLine("5,1", "0,0", "10,0", 2));
            Assert.False(MathClass.GetPointIsInLine("5,3", "0,0", "10,0", 2));
            Assert.False(MathClass.GetPointIsInLine("12,0", "0,0", "10,0", 2));
            Assert.True(MathClass.GetPointIsInLine("10,0", "0,0", "10,0", 0));
        }

        [Fact]
        public void PointInPolyTellsEdgeInsideAndOutside()
        {
            // 1 means inside, 2 outside, and 0 on an edge or corner. (2,3) lies in the notch, and
            // (3,3) lies on the notch's right edge.
            Assert.Equal(1, MathClass.IsPointInPoly("1,1", Poly));
            Assert.Equal(2, MathClass.IsPointInPoly("2,3", Poly));
            Assert.Equal(2, MathClass.IsPointInPoly("5,1", Poly));
            Assert.Equal(0, MathClass.IsPointInPoly("3,3", Poly));
            Assert.Equal(0, MathClass.IsPointInPoly("4,4", Poly));
        }

        [Fact]
        public void LineInPolyNeedsBothEndsInside()
        {
            // An end on the boundary, such as (3,3), does not count as inside.
            Assert.True(MathClass.IsLineInPoly("1,1", "3,1", Poly));
            Assert.False(MathClass.IsLineInPoly("1,1", "2,3", Poly));
            Assert.False(MathClass.IsLineInPoly("1,1", "3,3", Poly));
        }

        [Fact]
        public void RayCastingInsideAndOutside()
        {
            // (3,2) lies below the notch's sloping edge, so it is inside.
            Assert.True(MathClass.IsInPolygon2("1,1", Poly));
            Assert.True(MathClass.IsInPolygon2("3,2", Poly));
            Assert.False(MathClass.IsInPolygon2("2,3", Poly));
            Assert.False(MathClass.IsInPolygon2("5,1", Poly));
        }

        [Fact]
        public void VerticalRayCountsTheBoundaryAsInside()
        {
            // Edge points such as (3,3) and (2,0), and the corner (0,4), all count as inside.
            Assert.True(MathClass.isPointInPolygon("1,1", Poly));
            Assert.False(MathClass.isPointInPolygon("2,3", Poly));
            Assert.False(MathClass.isPointInPolygon("5,1", Poly));
            Assert.True(MathClass.isPointInPolygon("3,3", Poly));
            Assert.True(MathClass.isPointInPolygon("2,0", Poly));
            Assert.True(MathClass.isPointInPolygon("0,4", Poly));
        }
    }

    public class MouseTests
    {
        [Fact]
        public void CursorMovesAndLeftButtonIsSeen()
        {
            var mouse = new MathClass.MouseEvent();
            mouse.SetMousePos(100, 200);
            Assert.Equal(new Point(100, 200), mouse.GetMousePos(0, 0));
            // The move is relative: (100,200) plus (5,-10) gives (105,190).
            mouse.SetMouseMove(5, -10);
            Assert.Equal(new Point(105, 190), mouse.GetMousePos(0, 0));

            MathClass.MouseEvent.mouse_event(MathClass.MouseEvent.MOUSEEVENTF_LEFTDOWN, 0, 0, 0, 0);
            Assert.True(MathClass.GetMouseLeftIsDown());
            // The release must follow the press, so the button is not left down for later tests.
            MathClass.MouseEvent.mouse_event(MathClass.MouseEvent.MOUSEEVENTF_LEFTUP, 0, 0, 0, 0);
            Assert.False(MathClass.GetMouseLeftIsDown());
        }
    }
}
