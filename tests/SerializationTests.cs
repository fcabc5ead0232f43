/*
 * Binary serialization round trips. Each copy must write the same ACD XML as its source yet own a
 * new native object, and the same holds for nested members.
 */
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public unsafe class SerializationTests
	{
		/// <summary>
		/// Nesting goes two levels deep: the Shape holds a Circle, a Polygon with a Line and an
		/// Arc, and a Rectangle.
		/// </summary>
		private const string Shape = "<Shape><Colour>0</Colour><GeomID>7</GeomID>"
			+ "<Circle><Colour>0</Colour><GeomID>71</GeomID><CentreX>50</CentreX><CentreY>50</CentreY><Radius>10</Radius></Circle>"
			+ "<Polygon><Colour>0</Colour><GeomID>72</GeomID>"
			+ "<Line><Colour>0</Colour><GeomID>721</GeomID><StartX>0</StartX><StartY>0</StartY><EndX>10</EndX><EndY>0</EndY></Line>"
			+ "<Arc><Colour>0</Colour><GeomID>722</GeomID><CentreX>10</CentreX><CentreY>5</CentreY><Radius>5</Radius><StartAngle>-1.5</StartAngle><SweepAngle>3</SweepAngle></Arc>"
			+ "</Polygon>"
			+ "<Rectangle><Colour>0</Colour><GeomID>73</GeomID><X>45</X><Y>45</Y><Width>10</Width><Height>5</Height></Rectangle></Shape>";

		private static MemoryStream Serialize(ManagedGeometry geometry)
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, geometry);
			// Rewound so that Deserialize reads from the start.
			stream.Position = 0;
			return stream;
		}

		private static T RoundTrip<T>(T geometry) where T : ManagedGeometry
		{
			T copy = (T)new BinaryFormatter().Deserialize(Serialize(geometry));
			// Identical ACD XML shows that the values and IDs survived the trip.
			Assert.Equal(Documents.Write(geometry, true), Documents.Write(copy, true));
			Assert.True(copy.GetGeometry() != geometry.GetGeometry());
			return copy;
		}

		[Fact]
		public void ShapeComesBackWithItsMembers()
		{
			ManagedShape shape = (ManagedShape)Documents.LoadOne(Shape);
			shape.Colour = Color.Red;

			ManagedShape copy = RoundTrip(shape);

			// Colour survives as its ARGB value.
			Assert.Equal(Color.Red.ToArgb(), copy.Colour.ToArgb());
			Assert.True(copy.Filled);
			Assert.Equal(3, copy.Members.Count);
			Assert.Equal(2, ((ManagedPolygon)copy.Members[1]).Members.Count);
			// Members are rebuilt too, not shared with the source.
			Assert.True(copy.Members[2].GetGeometry() != shape.Members[2].GetGeometry());
		}

		[Fact]
		public void PathLineAndTextComeBack()
		{
			RoundTrip(Documents.Sample()[4]);
			RoundTrip(new ManagedLine(1, 2, 3, 4));
			ManagedText text = RoundTrip(new ManagedText("A", FontFamily.GenericSansSerif, 2, 1, 3, 4, 0.5, false));
			text.Label = "B";
			// Setting Label re-splits TextLines on the copy.
			Assert.Equal(new[] { "B" }, text.TextLines);
		}

		[Fact]
		public void GroupWritesItself()
		{
			// This only checks that a Group serializes at all.
			Assert.True(Serialize(Documents.Sample()[7]).Length > 0);
		}
	}
}
