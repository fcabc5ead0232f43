/*
 * Tests document loading: the sample's kinds, IDs and nested members, the rule of exactly one
 * Geometry element, and how bad input is reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class LoadTests
	{
		[Fact]
		public void LoadsEveryKindWithItsNativeObject()
		{
			List<ManagedGeometry> geometry = Documents.Sample();

			Assert.Equal(new[] { "Line", "Arc", "Circle", "Rectangle", "Path", "Polygon", "Shape", "Group" },
				geometry.Select(g => g.GetACDName()));
			for (int i = 0; i < geometry.Count; i++)
			{
				// Sample GeomIDs run from 1 to 8 in document order. The native header field and
				// GetGeomID must agree.
				Assert.Equal(i + 1, geometry[i].GetGeometry()->GeomID);
				Assert.Equal(i + 1, geometry[i].GetGeomID());
			}
			Assert.Equal(2, ((ManagedCircle)geometry[2]).Radius);
			Assert.Equal(new[] { 51, 52 }, ((ManagedPath)geometry[4]).Members.Select(m => m.GetGeomID()));
			Assert.Equal(new[] { 61, 62, 63 }, ((ManagedPolygon)geometry[5]).Members.Select(m => m.GetGeomID()));
			Assert.Equal(new[] { "Circle", "Rectangle" }, ((ManagedShape)geometry[6]).Members.Select(m => m.GetACDName()));
			Assert.Equal(new[] { 81, 82 }, ((ManagedGroup)geometry[7]).Members.Select(m => m.GetGeomID()));
		}

		[Theory]
		[InlineData("<Document/>")]
		[InlineData("<Document><Geometry/><Geometry/></Document>")]
		public void NeedsExactlyOneGeometryElement(string xml)
		{
			// Zero Geometry elements and two are both refused.
			Assert.Throws<ApplicationException>(() => Documents.Load(xml));
		}

		[Fact]
		public void UnknownElementAbortsTheLoad()
		{
			// Text is not a kind the loader accepts. The error is a plain Exception, since
			// Assert.Throws demands the exact type.
			Exception error = Assert.Throws<Exception>(() => Documents.LoadOne("<Text><Colour>0</Colour><GeomID>1</GeomID></Text>"));
			Assert.Equal("unknown element on load", error.Message);
		}

		[Theory]
		[InlineData("<Circle><Colour>0</Colour><GeomID>9</GeomID><CentreX>x</CentreX><CentreY>1</CentreY><Radius>1</Radius></Circle>",
			"Error loading ManagedCircle GeomID = 9")]
		[InlineData("<Rectangle><Colour>0</Colour><GeomID>4</GeomID><X>1</X><Y>1</Y><Width>1</Width></Rectangle>",
			"Error loading ManagedRectangle GeomID = 4")]
		[InlineData("<Polygon><Colour>0</Colour><GeomID>6</GeomID><Circle/></Polygon>", "Error loading ManagedPolygon GeomID = 6")]
		[InlineData("<Shape><Colour>0</Colour><GeomID>7</GeomID><Arc><Colour>0</Colour><GeomID>2</GeomID></Arc></Shape>",
			"Error loading ManagedShape GeomID = 7")]
		public void DataThatDoesNotLoadNamesItsGeomID(string xml, string message)
		{
			// A composite reports its own GeomID, not its failing member's: the Shape's empty Arc
			// 2 gives the message for Shape 7. The Rectangle case fails because it lacks Height.
			ApplicationException error = Assert.Throws<ApplicationException>(() => Documents.LoadOne(xml));
			Assert.Equal(message, error.Message);
		}
	}
}
