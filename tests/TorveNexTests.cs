using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using TorveNex;
using Xunit;

namespace MaxView.Tests
{
    public class IniTests
    {
        [Fact]
        public void WrittenValueReadsBackAndMissingKeyIsEmpty()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".ini");
            try
            {
                // The second write to gn_item0 replaces the value in place, and the key keeps its
                // place before mod_lib_menu, as the file text below shows.
                Ini.SetINISetting1(file, "Fold", "gn_item0", "True");
                // SetIni and SetINISetting1 write the same layout, so either reader finds the
                // other's keys.
                Ini.SetIni(file, "Fold", "mod_lib_menu", "1");
                Ini.SetINISetting1(file, "Fold", "gn_item0", "False");

                Assert.Equal("False", Ini.GetINISetting1(file, "Fold", "gn_item0"));
                Assert.Equal("1", Ini.GetIni(file, "Fold", "mod_lib_menu"));
                // A missing key and a missing section both read as "", not null.
                Assert.Equal("", Ini.GetINISetting1(file, "Fold", "absent"));
                Assert.Equal("", Ini.GetIni(file, "Other", "gn_item0"));
                // Lines end in CRLF, with no blank line after the section header.
                Assert.Equal("[Fold]\r\ngn_item0=False\r\nmod_lib_menu=1\r\n", File.ReadAllText(file));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }

    public class KeyboardTests
    {
        [Fact]
        public void F10SendsKey121DownThenUp()
        {
            string log = Path.GetTempFileName();
            // The presses are read back from the file named by USER32_KEY_LOG, one line per event,
            // down then up.
            Environment.SetEnvironmentVariable("USER32_KEY_LOG", log);
            try
            {
                KeyboardEvent.F10();
                Assert.Equal(new[] { "121 0 0", "121 0 2" }, File.ReadAllLines(log));
            }
            finally
            {
                // Cleared so that later tests in the process log nothing.
                Environment.SetEnvironmentVariable("USER32_KEY_LOG", null);
                File.Delete(log);
            }
        }
    }

    public class JsonClassTests
    {
        public class Box
        {
            public int A;
            public string B;
        }

        [Fact]
        public void SerializesAndDeserializesThroughTheLoadedDll()
        {
            var box = new Box { A = 1, B = "x" };
            // With no formatting given, the output is compact, the same as with Formatting.None.
            Assert.Equal("{\"A\":1,\"B\":\"x\"}", JsonClass.SerializeObject(box));
            // Indented output uses Environment.NewLine and two spaces per level.
            Assert.Equal("{" + Environment.NewLine + "  \"A\": 1," + Environment.NewLine + "  \"B\": \"x\"" + Environment.NewLine + "}",
                JsonClass.SerializeObject(box, JsonClass.Formatting.Indented));
            Assert.Equal("{\"A\":1,\"B\":\"x\"}", JsonClass.SerializeObject(box, JsonClass.Formatting.None));

            var back = JsonClass.DeserializeObject<Box>("{\"A\":2,\"B\":\"y\"}");
            Assert.Equal(2, back.A);
            Assert.Equal("y", back.B);
            Assert.Equal(new List<int> { 3, 4 }, (List<int>)JsonClass.DeserializeObject("[3,4]", typeof(List<int>)));
            // Text that is not JSON gives null rather than an exception.
            Assert.Null(JsonClass.DeserializeObject<Box>("not json"));
        }

        [Fact]
        public void WithoutTheDllEveryCallGivesItsEmptyValue()
        {
            // A path to a DLL that does not exist leaves JsonConvertType null.
            JsonClass.LoadDll(Path.Combine(Path.GetTempPath(), "nowhere", "Newtonsoft.Json.dll"));
            try
            {
                Assert.Null(JsonClass.JsonConvertType);
                // Every call then returns its type's empty value: "" for text, null for objects
                // and 0 for int.
                Assert.Equal("", JsonClass.SerializeObject(new Box()));
                Assert.Equal("", JsonClass.SerializeObject(new Box(), JsonClass.Formatting.Indented));
                Assert.Null(JsonClass.DeserializeObject<Box>("{}"));
                Assert.Equal(0, JsonClass.DeserializeObject<int>("5"));
                Assert.Null(JsonClass.DeserializeObject("{}", typeof(Box)));
            }
            finally
            {
                // Back to the program's folder, named as the program names it (MONO_IOMAP reads the "\\").
                JsonClass.Load(Path.GetDirectoryName(typeof(JsonClass).Assembly.Location) + "\\");
            }
        }
    }

    public class JiajiemiTests
    {
        [Fact]
        public void StringComesBackAndBadTextGivesEmpty()
        {
            // The text mixes multibyte characters with a space, so the round trip covers more than
            // ASCII.
            string hidden = jiajiemi.JiaString("户型 24");
            Assert.NotEqual("户型 24", hidden);
            Assert.Equal("户型 24", jiajiemi.JieString(hidden));
            // A key other than the one used to hide the text does not give it back. Without a key,
            // both calls agree.
            Assert.NotEqual("户型 24", jiajiemi.JieString(hidden, "KEY1"));
            // Input that is not Base64 gives "" rather than an exception.
            Assert.Equal("", jiajiemi.JieString("not base64!"));
        }

        [Fact]
        public void FileComesBack()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            try
            {
                File.WriteAllBytes(Path.Combine(dir, "a"), new byte[] { 10, 20, 30 });
                // Only the first and last bytes change, each down by one, so 10,20,30 becomes
                // 9,20,29. JiaFile also returns the bytes it wrote.
                Assert.Equal(new byte[] { 9, 20, 29 }, jiajiemi.JiaFile(Path.Combine(dir, "a"), Path.Combine(dir, "b")));
                jiajiemi.JieFile(Path.Combine(dir, "b"), Path.Combine(dir, "c"));
                Assert.Equal(new byte[] { 10, 20, 30 }, File.ReadAllBytes(Path.Combine(dir, "c")));

                // A zero first or last byte wraps round to 255 and back.
                File.WriteAllBytes(Path.Combine(dir, "d"), new byte[] { 0, 7, 0 });
                Assert.Equal(new byte[] { 255, 7, 255 }, jiajiemi.JiaFile(Path.Combine(dir, "d"), Path.Combine(dir, "e")));
                jiajiemi.JieFile(Path.Combine(dir, "e"), Path.Combine(dir, "f"));
                Assert.Equal(new byte[] { 0, 7, 0 }, File.ReadAllBytes(Path.Combine(dir, "f")));
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }

    public class TorveNexGeometryTests
    {
        static void AssertPoint(double x, double y, TorveNex.Point1 p)
        {
            Assert.Equal(x, p.X, 9);
            Assert.Equal(y, p.Y, 9);
        }

        [Fact]
        public void EllipsePointsOnAnEvenCount()
        {
            // Width 100 and height 50 put the first point at the bottom middle (50,50), followed
            // by the right end, the top and the left end.
            var points = TorveNex.MathClass.GetEllipsePoint(100, 50, 4);
            Assert.Equal(4, points.Count);
            AssertPoint(50, 50, points[0]);
            AssertPoint(100, 25, points[1]);
            AssertPoint(50, 0, points[2]);
            AssertPoint(0, 25, points[3]);
        }

        [Fact]
        public void LineCutPointsSlantedAndVertical()
        {
            // Start and end come first, then the cuts from start to end.
            var slanted = TorveNex.MathClass.GetLinePoints(new TorveNex.Point1(0, 0), new TorveNex.Point1(4, 8), 1);
            // Unlike MaxView's GetLinePoints, the ends come first, and the single cut at (2,4)
            // follows them.
            Assert.Equal(3, slanted.Count);
            AssertPoint(0, 0, slanted[0]);
            AssertPoint(4, 8, slanted[1]);
            AssertPoint(2, 4, slanted[2]);

            var vertical = TorveNex.MathClass.GetLinePoints(new TorveNex.Point1(3, 0), new TorveNex.Point1(3, 10), 3, false);
            // Three cuts split 0..10 into four steps of 2.5, and x stays 3 along the vertical
            // line.
            Assert.Equal(new[] { 2.5, 5, 7.5 }, vertical.Select(p => p.Y));
            Assert.All(vertical, p => Assert.Equal(3, p.X));

            // GetLinePointsA takes and returns WPF points; with false, the ends are left out.
            var wpf = TorveNex.MathClass.GetLinePointsA(new Point(4, 8), new Point(0, 0), 3, false);
            Assert.Equal(new[] { new Point(3, 6), new Point(2, 4), new Point(1, 2) }, wpf);
        }

        [Fact]
        public void RectangleCentreAndRotationFromStrings()
        {
            // Bracketed corners such as "[4,2]" are read as well as bare ones.
            AssertPoint(2, 1, TorveNex.MathClass.GetPoint4CenterPoint("0,0", "4,0", "[4,2]", "0,2"));

            // A turn of 90° about (1,1) maps an offset (x,y) to (-y,x). (0,0) is (-1,-1) from the
            // centre, so it goes to (2,0).
            var turned = TorveNex.MathClass.RotatePoint4("0,0", "2,0", "2,2", "0,2", 90);
            AssertPoint(2, 0, turned[0]);
            AssertPoint(2, 2, turned[1]);
            AssertPoint(0, 2, turned[2]);
            AssertPoint(0, 0, turned[3]);
        }

        [Fact]
        public void PointsParseFromGoodAndShortInput()
        {
            // A wrong number of values gives (0,0) rather than null; only null input gives null.
            AssertPoint(1, 2, TorveNex.Point1.Parse("1 2"));
            AssertPoint(0, 0, TorveNex.Point1.Parse("1 2 3"));
            Assert.Null(TorveNex.Point1.Parse(null));
            // Brackets and commas are accepted, and a third value is ignored.
            AssertPoint(3, 4, TorveNex.Point1.ParsePoint2("[3,4,5]"));
            AssertPoint(0, 0, TorveNex.Point1.ParsePoint2("7"));
            Assert.Null(TorveNex.Point1.ParsePoint2(null));
        }

        [Fact]
        public void PointIsAtRectCountsTheEdge()
        {
            var rect = new MathClass.REct { Left = 0, Top = 0, Right = 10, Bottom = 5 };
            Assert.True(TorveNex.MathClass.PointIsAtRect(new Point(5, 2), rect));
            // The corner (10,5) counts as inside.
            Assert.True(TorveNex.MathClass.PointIsAtRect(new Point(10, 5), rect));
            Assert.False(TorveNex.MathClass.PointIsAtRect(new Point(11, 2), rect));
            Assert.False(TorveNex.MathClass.PointIsAtRect(new Point(5, -1), rect));
        }
    }
}
