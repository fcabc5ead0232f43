/*
 * Tests the two XML forms. The ACD form reloads to geometry that writes identically, the full form
 * wraps members under their type names, and a circle reads back what it wrote.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using AtlasManaged;
using Xunit;

namespace AtlasManaged.Tests
{
	public class XmlTests
	{
		[Fact]
		public void AcdFormLoadsBackToTheSameGeometry()
		{
			List<ManagedGeometry> geometry = Documents.Sample();
			string[] written = geometry.Select(g => Documents.Write(g, true)).ToArray();

			List<ManagedGeometry> loaded = Documents.Load("<Geometry>" + string.Concat(written) + "</Geometry>");

			Assert.Equal(written, loaded.Select(g => Documents.Write(g, true)));
			// The first sample, the line, ends at (30, 40), the far corner of its outline bounds.
			Assert.Contains("<EndX>30</EndX><EndY>40</EndY>", written[0]);
		}

		[Fact]
		public void FullFormWrapsMembersUnderTheirTypeNames()
		{
			XmlNode polygon = Documents.Node(Documents.Write(Documents.Sample()[5], false));

			// Members are not written inline here; they sit under a single Members element.
			Assert.Equal(new[] { "Colour", "GeomID", "Members" }, polygon.ChildNodes.Cast<XmlNode>().Select(n => n.Name));
			Assert.Equal(new[] { "AtlasManaged.ManagedLine", "AtlasManaged.ManagedLine", "AtlasManaged.ManagedLine" },
				polygon.ChildNodes[2].ChildNodes.Cast<XmlNode>().Select(n => n.Name));
			Assert.Equal("62", polygon.ChildNodes[2].ChildNodes[1]["GeomID"].InnerText);
		}

		[Fact]
		public void CircleReadsBackWhatItWrote()
		{
			ManagedCircle circle = new ManagedCircle(1.5, -2.25, 3);
			circle.Colour = System.Drawing.Color.Red;
			string written = Documents.Write(circle, false);

			// The circle starts with no values, and ReadXml fills them in.
			ManagedCircle read = new ManagedCircle();
			using (XmlReader reader = XmlReader.Create(new StringReader(written)))
			{
				// MoveToContent puts the reader on the root element, where ReadXml's
				// ReadStartElement needs it.
				reader.MoveToContent();
				read.ReadXml(reader, CultureInfo.InvariantCulture);
			}

			Assert.Equal(new[] { 1.5, -2.25, 3 }, new[] { read.CentreX, read.CentreY, read.Radius });
			Assert.Equal(circle.GetGeomID(), read.GetGeomID());
			Assert.Equal(System.Drawing.Color.Red.ToArgb(), read.Colour.ToArgb());
		}
	}
}
