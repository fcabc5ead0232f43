/*
 * Turns an XML document into a flat list of geometry wrappers. GetGeometry requires exactly one
 * Geometry element anywhere in the document. It creates an empty wrapper for each direct child of
 * that element, chosen by the child's element name, and lets the wrapper read the child through
 * Load. The wrappers are returned in document order.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace AtlasManaged
{
	public class GeometryFactory : IDisposable
	{
		public GeometryFactory()
		{
		}

		public List<ManagedGeometry> GetGeometry(XmlDocument geometry)
		{
			List<ManagedGeometry> result = new List<ManagedGeometry>();
			XmlNodeList geometryNodes = geometry.GetElementsByTagName("Geometry");
			// Both zero and several Geometry elements end the load with this exception.
			if (geometryNodes.Count != 1)
			{
				throw new ApplicationException("more than one geometry node");
			}
			XmlNode root = geometryNodes[0];
			int count = root.ChildNodes.Count;
			for (int i = 0; i < count; i++)
			{
				XmlNode node = root.ChildNodes[i];
				ManagedGeometry item;
				if (node.Name.Equals("Polygon"))
				{
					item = new ManagedPolygon();
				}
				else if (node.Name.Equals("Path"))
				{
					item = new ManagedPath();
				}
				else if (node.Name.Equals("Shape"))
				{
					item = new ManagedShape();
				}
				else if (node.Name.Equals("Group"))
				{
					item = new ManagedGroup();
				}
				else if (node.Name.Equals("Rectangle"))
				{
					item = new ManagedRectangle();
				}
				else if (node.Name.Equals("Line"))
				{
					item = new ManagedLine();
				}
				else if (node.Name.Equals("Arc"))
				{
					item = new ManagedArc();
				}
				else if (node.Name.Equals("Circle"))
				{
					item = new ManagedCircle();
				}
				else
				{
					// Any other name throws, including non-element children such as comments,
					// whose node name is "#comment".
					throw new Exception("unknown element on load");
				}
				item.Load(node);
				result.Add(item);
			}
			return result;
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
