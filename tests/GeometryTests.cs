/*
 * Tests the geometry wrappers' own behaviour: circle and rectangle corners, line angles and
 * offsets, path flattening and the group split flag. They also cover the outline bounds of every
 * sample kind, polygon reversal and DoubleParse. Sample geometry is indexed in the order LoadTests
 * checks: Line, Arc, Circle, Rectangle, Path, Polygon, Shape, Group.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class GeometryTests
	{
		/// <summary>
		/// Children follow the order ManagedArc.CreateUnmanaged reads. Centre (10, 5), radius 5,
		/// start -π/2 and sweep π make a half circle from (10, 0) through (15, 5) to (10, 10).
		/// </summary>
		private const string Arc = "<Arc><Colour>0</Colour><GeomID>2</GeomID><CentreX>10</CentreX><CentreY>5</CentreY><Radius>5</Radius>"
			+ "<StartAngle>-1.5707963267948966</StartAngle><SweepAngle>3.1415926535897931</SweepAngle></Arc>";

		/// <summary>
		/// Formats with the current culture, which does no harm here because every call passes
		/// whole numbers.
		/// </summary>
		private static string Line(int id, double startX, double startY, double endX, double endY)
		{
			return string.Format("<Line><Colour>0</Colour><GeomID>{0}</GeomID><StartX>{1}</StartX><StartY>{2}</StartY><EndX>{3}</EndX><EndY>{4}</EndY></Line>",
				id, startX, startY, endX, endY);
		}

		private static PointF[] Points(ManagedGeometry geometry)
		{
			return geometry.GetGraphicsPath().PathPoints;
		}

		[Fact]
		public void CircleAnswersFromItsNativeCircle()
		{
			ManagedCircle circle = new ManagedCircle(5, 5, 2);

			// The top-left corner is centre minus radius: 5 - 2 = 3 on both axes.
			Assert.Equal(new[] { 2.0, 5, 5, 3, 3 }, new[] { circle.Radius, circle.CentreX, circle.CentreY, circle.TopLeftX, circle.TopLeftY });
			Assert.False(circle.Clockwise);
		}

		[Fact]
		public void LineAnglesOffsetsAndCommonLining()
		{
			ManagedLine line = new ManagedLine(0, 0, 3, 4);

			Assert.Equal(Math.Atan2(4, 3), line.GetAngle(), 12);
			// The line has length 5, so offsetting it by 5 along its own direction moves both ends
			// by 5 × (0.6, 0.8) = (3, 4).
			line.OffsetLineAlongOwnInfinite(5);
			Assert.Equal(new[] { new PointF(3, 4), new PointF(6, 8) }, Points(line));
			line.SetAsCommonLined(false);
			Assert.False(line.IsFullyCommonLined());
			line.SetAsCommonLined(true);
			// Ending on the same false call as before now reports fully common-lined, so the
			// answer depends on earlier calls and not just the last one.
			line.SetAsCommonLined(false);
			Assert.True(line.IsFullyCommonLined());
		}

		[Fact]
		public void PathTakesLinesArcsAndPathsAndFlattensThem()
		{
			ManagedPath inner = new ManagedPath();
			inner.AddMember(new ManagedLine(0, 10, 0, 0));
			ManagedPath path = new ManagedPath();
			path.AddMember((ManagedGeometry)new ManagedLine(0, 0, 10, 0));
			path.AddMember(new ManagedArc(Documents.Node(Arc)));
			path.AddMember(inner);

			// Members keeps the nested path as one member, while GetSubGeometry replaces it with
			// its line.
			Assert.Equal(new[] { "Line", "Arc", "Path" }, path.Members.Select(m => m.GetACDName()));
			Assert.Equal(new[] { "Line", "Arc", "Line" }, path.GetSubGeometry().Select(m => m.GetACDName()));
		}

		[Fact]
		public void RectangleCornerAndPolygon()
		{
			ManagedRectangle rectangle = (ManagedRectangle)Documents.LoadOne(
				"<Rectangle><Colour>0</Colour><GeomID>4</GeomID><X>1</X><Y>2</Y><Width>10</Width><Height>20</Height></Rectangle>");
			rectangle.Colour = Color.Red;
			rectangle.LineColour = Color.Blue;

			ManagedPolygon polygon = rectangle.GetPolygon();

			Assert.Equal(1, rectangle.TopLeftX);
			Assert.Equal(2, rectangle.TopLeftY);
			Assert.Equal(new[] { "Line", "Line", "Line", "Line" }, polygon.Members.Select(m => m.GetACDName()));
			// The polygon's first line starts at the rectangle's X and Y, (1, 2).
			Assert.Equal(new PointF(1, 2), Points(polygon.Members[0])[0]);
			Assert.Equal(rectangle.GetGraphicsPath().GetBounds(), polygon.GetGraphicsPath().GetBounds());
			Assert.Equal(new[] { Color.Red, Color.Blue }, new[] { polygon.Colour, polygon.LineColour });
		}

		[Fact]
		public void GroupKeepsItsSplitFlag()
		{
			ManagedGroup group = (ManagedGroup)Documents.Sample()[7];

			Assert.False(group.ShouldSplit);
			group.ShouldSplit = true;
			Assert.True(group.ShouldSplit);
		}

		[Fact]
		public void OutlinesOfEveryKind()
		{
			RectangleF[] expected =
			{
				new RectangleF(0, 0, 30, 40), new RectangleF(10, 10, 5, 5), new RectangleF(3, 3, 4, 4), new RectangleF(1, 2, 10, 20),
				new RectangleF(0, 0, 15, 10), new RectangleF(0, 0, 10, 10), new RectangleF(40, 40, 20, 20), new RectangleF(-1, -1, 12, 2),
			};
			List<ManagedGeometry> geometry = Documents.Sample();

			for (int i = 0; i < expected.Length; i++)
			{
				RectangleF bounds = geometry[i].GetGraphicsPath().GetBounds();
				// Edges are rounded to three places because arc and circle outlines come back as
				// floats with small errors. The circle's (3, 3, 4, 4) is centre (5, 5) with radius
				// 2.
				Assert.Equal(expected[i], RectangleF.FromLTRB((float)Math.Round(bounds.Left, 3), (float)Math.Round(bounds.Top, 3),
					(float)Math.Round(bounds.Right, 3), (float)Math.Round(bounds.Bottom, 3)));
			}
		}

		[Fact]
		public void PolygonReverseRunsItsOutlineTheOtherWay()
		{
			ManagedPolygon polygon = (ManagedPolygon)Documents.LoadOne("<Polygon><Colour>0</Colour><GeomID>6</GeomID>" + Line(61, 0, 0, 10, 0) + Arc
				+ "<Path><Colour>0</Colour><GeomID>5</GeomID>" + Line(51, 10, 10, 0, 10) + Line(52, 0, 10, 0, 0) + "</Path></Polygon>");
			PointF[] forward = Points(polygon);

			polygon.Reverse();

			// Reversal flips the member order at every level, here both the top list and the
			// nested path.
			Assert.Equal(new[] { 5, 2, 61 }, polygon.Members.Select(m => m.GetGeomID()));
			Assert.Equal(new[] { 52, 51 }, ((ManagedPath)polygon.Members[0]).Members.Select(m => m.GetGeomID()));
			PointF[] backward = Points(polygon);
			Assert.Equal(forward.Length, backward.Length);
			for (int i = 0; i < forward.Length; i++)
			{
				// Point i of the reversed outline must equal point n - 1 - i of the forward one.
				// The 1e-3 allows for the float flattening of the arc.
				PointF expected = forward[forward.Length - 1 - i];
				Assert.True(Math.Abs(expected.X - backward[i].X) < 1e-3 && Math.Abs(expected.Y - backward[i].Y) < 1e-3,
					string.Format("point {0}: {1} is not {2}", i, backward[i], expected));
			}
		}

		[Theory]
		[InlineData("-1.25E2", -125)]
		[InlineData("-0.5", -0.5)]
		[InlineData("25E-1", 2.5)]
		public void DoubleParseReadsSignFractionAndExponent(string text, double expected)
		{
			// -1.25E2 is -125 and 25E-1 is 2.5; the 9 is the number of digits of precision
			// compared.
			Assert.Equal(expected, new ManagedLine().DoubleParse(text), 9);
		}

		[Fact]
		public void DoubleParseNeedsAnIntegerPart()
		{
			Assert.Throws<FormatException>(() => new ManagedLine().DoubleParse(".5"));
		}
	}
}
