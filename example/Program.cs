/*
 * Loads the XML file named by the first argument, turns it into geometry through GeometryFactory
 * and prints each outline's bounds. Then it writes every geometry under one Geometry root on
 * standard output.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;
using AtlasManaged;

// Loads a geometry document, prints each geometry's ACD name, GeomID and outline bounds, and
// writes them back as ACD XML.
internal static class Program
{
	private static void Main(string[] args)
	{
		XmlDocument document = new XmlDocument();
		document.Load(args[0]);
		List<ManagedGeometry> geometry = new GeometryFactory().GetGeometry(document);
		foreach (ManagedGeometry item in geometry)
		{
			RectangleF bounds = item.GetGraphicsPath().GetBounds();
			Console.WriteLine("{0} {1}: x {2} y {3} width {4} height {5}", item.GetACDName(), item.GetGeomID(),
				bounds.X, bounds.Y, bounds.Width, bounds.Height);
		}
		XmlWriterSettings settings = new XmlWriterSettings { Indent = true };
		using (XmlWriter writer = XmlWriter.Create(Console.Out, settings))
		{
			writer.WriteStartElement("Geometry");
			foreach (ManagedGeometry item in geometry)
			{
				writer.WriteStartElement(item.GetACDName());
				// WriteXml fills only the element opened above. Dispose follows it because writing
				// still reads the native object.
				item.WriteXml(writer, true, CultureInfo.InvariantCulture);
				writer.WriteEndElement();
				item.Dispose();
			}
			writer.WriteEndElement();
		}
		// The XmlWriter does not end its output with a new line.
		Console.WriteLine();
	}
}
