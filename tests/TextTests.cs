/*
 * Tests ManagedText: how a label splits into lines, its alignment points and angle, and text built
 * on a native line. It also covers the outline's size and turn and what the XML keeps. A text
 * loaded from XML, or built on a native line, outlines only its line.
 */
using System;
using System.Drawing;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class TextTests
	{
		private static ManagedText Label(string text)
		{
			return new ManagedText(text, FontFamily.GenericSansSerif, 10, 1.5, 3, 4, 0, true);
		}

		[Fact]
		public void LabelSplitsOnNewLineAndDropsEmptyLines()
		{
			// The empty line between the two new lines is dropped. LongestLine counts characters,
			// 3 for CDE.
			ManagedText text = Label("AB" + Environment.NewLine + Environment.NewLine + "CDE" + Environment.NewLine + "F");

			Assert.Equal(new[] { "AB", "CDE", "F" }, text.TextLines);
			Assert.Equal(3, text.LongestLine);
		}

		[Fact]
		public void AlignmentPointsAndAngle()
		{
			ManagedText simple = new ManagedText("A", FontFamily.GenericSansSerif, 2, 1, 3, 4, 0.5, false);
			ManagedText aligned = new ManagedText("A", FontFamily.GenericSansSerif, 2, 1, 3, 4, 7, 8, 0.5, false);

			// Without a second point, point 2 repeats point 1.
			Assert.Equal(new[] { 3.0, 4, 3, 4 }, new[] { simple.GetAlignmentPoint1X(), simple.GetAlignmentPoint1Y(), simple.GetAlignmentPoint2X(), simple.GetAlignmentPoint2Y() });
			Assert.Equal(new[] { 7.0, 8 }, new[] { aligned.GetAlignmentPoint2X(), aligned.GetAlignmentPoint2Y() });
			Assert.Equal(0.5, simple.GetAngle(), 12);
		}

		[Fact]
		public void NativeLineTextKeepsItsText()
		{
			atlas.Line* line = Module1.LineConstruct((atlas.Line*)Module1.@new((uint)sizeof(atlas.Line)), 0, 0, 0, 5);

			ManagedText text = new ManagedText("X" + Environment.NewLine + "Y", line);

			Assert.Equal(new[] { "X", "Y" }, text.TextLines);
			// The native line runs straight up from (0, 0) to (0, 5), so the angle is π/2.
			Assert.Equal(Math.PI / 2, text.GetAngle(), 12);
		}

		[Fact]
		public void SecondLineMakesTheOutlineTaller()
		{
			ManagedText one = Label("A");
			ManagedText two = Label("A" + Environment.NewLine + "B");
			// Line drawing is off, so the bounds come from the glyphs alone.
			one.DrawLine = false;
			two.DrawLine = false;

			RectangleF oneBounds = one.GetGraphicsPath().GetBounds();
			RectangleF twoBounds = two.GetGraphicsPath().GetBounds();

			Assert.True(oneBounds.Height > 0);
			Assert.InRange(twoBounds.Height - oneBounds.Height, 14, 16);
		}

		[Fact]
		public void OutlineTurnsByTheAngleAndDrawsTheLine()
		{
			ManagedText text = new ManagedText("AAAA", FontFamily.GenericSansSerif, 10, 1, 0, 0, Math.PI / 2, false);

			RectangleF bounds = text.GetGraphicsPath().GetBounds();

			Assert.True(bounds.Height > bounds.Width);
			// Turned by π/2, the four-character run lies along y and ends at y = 40.
			Assert.Equal(40, bounds.Bottom, 3);
		}

		[Fact]
		public void XmlCarriesItsLine()
		{
			ManagedText text = Label("AB");

			ManagedText loaded = new ManagedText(Documents.Node(Documents.Write(text, true)));

			// Only Colour, GeomID and the line are written; for AB the line runs from (3, 4) to
			// (23, 4). The text itself is not written, so the loaded copy has no lines.
			Assert.Equal("<Text><Colour>-5658199</Colour><GeomID>0</GeomID><StartX>3</StartX><StartY>4</StartY><EndX>23</EndX><EndY>4</EndY></Text>",
				Documents.Write(text, true));
			Assert.Equal(Documents.Write(text, true), Documents.Write(loaded, true));
			Assert.Empty(loaded.TextLines);
		}

		[Fact]
		public void TextWithoutFontDrawsItsLineAlone()
		{
			ManagedText loaded = new ManagedText(Documents.Node(Documents.Write(Label("AB"), true)));
			atlas.Line* line = Module1.LineConstruct((atlas.Line*)Module1.@new((uint)sizeof(atlas.Line)), 1, 2, 1, 7);
			ManagedText fromLine = new ManagedText("X" + Environment.NewLine + "Y", line);

			// Each outline is only its line: width 20 from (3, 4) to (23, 4), and height 5 from
			// (1, 2) to (1, 7).
			Assert.Equal(new RectangleF(3, 4, 20, 0), loaded.GetGraphicsPath().GetBounds());
			Assert.Equal(new RectangleF(1, 2, 0, 5), fromLine.GetGraphicsPath().GetBounds());
		}
	}
}
