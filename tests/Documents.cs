/*
 * Test helpers that parse XML text into geometry through GeometryFactory and write one geometry
 * back out as an element named by its ACD name, formatting numbers with the invariant culture so
 * the output is the same on any machine.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;
using AtlasManaged;

namespace AtlasManaged.Tests
{
	/// <summary>
	/// Loads geometry documents through GeometryFactory and writes geometry back as ACD XML.
	/// </summary>
	internal static class Documents
	{
		/// <summary>
		/// The example's document: Line 1, Arc 2, Circle 3, Rectangle 4, Path 5, Polygon 6,
		/// Shape 7, Group 8.
		/// </summary>
		public static List<ManagedGeometry> Sample()
		{
			// Reads sample.xml from the folder the test assembly was loaded from, so the file must
			// be deployed beside it.
			return Load(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Documents).Assembly.Location), "sample.xml")));
		}

		public static List<ManagedGeometry> Load(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return new GeometryFactory().GetGeometry(document);
		}

		public static ManagedGeometry LoadOne(string xml)
		{
			// Wraps the fragment in a Geometry root so it parses as one document, then returns the
			// first geometry; an empty result throws ArgumentOutOfRangeException.
			return Load("<Geometry>" + xml + "</Geometry>")[0];
		}

		public static XmlNode Node(string xml)
		{
			XmlDocument document = new XmlDocument();
			document.LoadXml(xml);
			return document.DocumentElement;
		}

		public static string Write(ManagedGeometry geometry, bool writeACD)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				// The caller opens the element here because WriteXml writes only the children
				// inside it.
				writer.WriteStartElement(geometry.GetACDName());
				geometry.WriteXml(writer, writeACD, CultureInfo.InvariantCulture);
				writer.WriteEndElement();
			}
			// The using block has already disposed the writer, flushing its buffered output into
			// text before it is read.
			return text.ToString();
		}
	}
}
