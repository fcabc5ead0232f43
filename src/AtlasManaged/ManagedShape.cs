/*
 * Wraps a native shape made of circles, polygons and rectangles, keeping a managed wrapper for
 * each part in the members list in native order. CreateUnmanaged allocates a native shape, writes
 * its ID and links in each part read from XML with ShapeAdd. The deserialization constructor
 * rebuilds the same pairing from saved member entries. Group loading also goes through
 * CreateUnmanaged. Disposal frees the members before the shape's own native object.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Runtime.Serialization;
using System.Drawing.Drawing2D;

namespace AtlasManaged
{
	[Serializable]
	public unsafe partial class ManagedShape : ManagedGeometry
	{
		private const uint NativeShapeSize = 128;
		/// <summary>
		/// The ID is written at this offset on creation and read back from it in GetGeomID.
		/// </summary>
		private const int GeomIdOffset = 72;

		private List<ManagedGeometry> members;

		public List<ManagedGeometry> Members
		{
			get { return members; }
			set { members = value; }
		}

		public ManagedShape(SerializationInfo si, StreamingContext sc)
			: base(si, sc)
		{
			members = new List<ManagedGeometry>();
			Filled = true;
			m_pMember = (atlas.Geometry*)AllocateNativeShape();

			SerializationInfoEnumerator entries = si.GetEnumerator();
			int index = 0;
			while (entries.MoveNext())
			{
				// ObjectType is each entry's runtime type. Only rectangle, polygon and circle
				// entries become members, so index tracks the member just added, and other
				// entries, such as base fields, are skipped.
				string typeName = entries.ObjectType.FullName;
				if (typeName == "AtlasManaged.ManagedRectangle")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.ShapeAdd((atlas.Shape*)m_pMember, (atlas.Rect*)members[index].GetGeometry());
					index++;
				}
				else if (typeName == "AtlasManaged.ManagedPolygon")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.ShapeAdd((atlas.Shape*)m_pMember, (atlas.Polygon*)members[index].GetGeometry());
					index++;
				}
				else if (typeName == "AtlasManaged.ManagedCircle")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.ShapeAdd((atlas.Shape*)m_pMember, (atlas.Circle*)members[index].GetGeometry());
					index++;
				}
			}
			*(int*)((byte*)m_pMember + GeomIdOffset) = si.GetInt32("GeomID");
		}

		public ManagedShape(XmlNode XmlNode)
		{
			members = new List<ManagedGeometry>();
			m_pMember = (atlas.Geometry*)CreateUnmanaged(XmlNode, members);
			Filled = true;
		}

		public ManagedShape()
		{
			// There is no native object yet; GetGeomID throws until Load has run.
			m_pMember = null;
			members = new List<ManagedGeometry>();
			Filled = true;
		}

		private static atlas.Shape* AllocateNativeShape()
		{
			atlas.Shape* memory = (atlas.Shape*)Module1.@new(NativeShapeSize);
			if (memory == null)
			{
				// A null allocation is returned as is rather than thrown.
				return null;
			}
			try
			{
				return Module1.ShapeConstruct(memory);
			}
			catch
			{
				Module1.delete(memory);
				throw;
			}
		}

		public override void GetObjectData(SerializationInfo si, StreamingContext sc)
		{
			base.GetObjectData(si, sc);
			for (int i = 0; i < members.Count; i++)
			{
				si.AddValue("Member" + i.ToString() + "," + members[i].GetType().Name, members[i]);
			}
		}

		public override XmlSchema GetSchema()
		{
			return null;
		}

		public override void WriteXml(XmlWriter writer, bool writeACD, CultureInfo writingCulture)
		{
			base.WriteXml(writer, writeACD, writingCulture);
			if (!writeACD)
			{
				writer.WriteStartElement("Members");
			}
			for (int i = 0; i < members.Count; i++)
			{
				string elementName;
				if (writeACD)
				{
					elementName = members[i].GetACDName();
				}
				else
				{
					elementName = members[i].GetType().ToString();
				}
				writer.WriteStartElement(elementName);
				members[i].WriteXml(writer, writeACD, writingCulture);
				writer.WriteEndElement();
			}
			if (!writeACD)
			{
				writer.WriteEndElement();
			}
		}

		public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
		{
			WriteXml(writer, false, writingCulture);
		}

		public override void Load(XmlNode XmlNode)
		{
			// Members read here are appended to whatever the list already holds.
			m_pMember = (atlas.Geometry*)CreateUnmanaged(XmlNode, members);
		}

		public override void Save(XmlDocument doc)
		{
		}

		public static atlas.Shape* CreateUnmanaged(XmlNode xmlNode, List<ManagedGeometry> managedList)
		{
			// Child 1 holds the ID and parts start at child 2. int.Parse runs before the try, so a
			// bad ID throws unwrapped with nothing allocated.
			int geomID = int.Parse(xmlNode.ChildNodes[1].InnerText);
			atlas.Shape* shape = null;
			try
			{
				shape = AllocateNativeShape();
				*(int*)((byte*)shape + GeomIdOffset) = geomID;

				int count = xmlNode.ChildNodes.Count;
				for (int i = 2; i < count; i++)
				{
					XmlNode child = xmlNode.ChildNodes[i];
					if (child.Name.Equals("Circle"))
					{
						Module1.ShapeAdd(shape, ManagedCircle.CreateUnmanaged(child));
						if (managedList != null)
						{
							managedList.Add(new ManagedCircle(child));
						}
					}
					else if (child.Name.Equals("Polygon"))
					{
						// The null list asks the polygon loader for the native object only; the
						// managed wrapper is built separately from the same node.
						Module1.ShapeAdd(shape, ManagedPolygon.CreateUnmanaged(child, null));
						if (managedList != null)
						{
							managedList.Add(new ManagedPolygon(child));
						}
					}
					else if (child.Name.Equals("Rectangle"))
					{
						Module1.ShapeAdd(shape, ManagedRectangle.CreateUnmanaged(child));
						if (managedList != null)
						{
							managedList.Add(new ManagedRectangle(child));
						}
					}
					else
					{
						throw new Exception("unknown element on ManagedShape load");
					}
				}
				return shape;
			}
			catch (Exception ex)
			{
				// Frees the partly built shape and rethrows with the ID, for example "Error
				// loading ManagedShape GeomID = 3".
				FreeNative((atlas.Geometry*)shape);
				throw new ApplicationException(string.Format("Error loading ManagedShape GeomID = {0}", geomID), ex);
			}
		}

		public override int GetGeomID()
		{
			if (m_pMember != null)
			{
				return *(int*)((byte*)m_pMember + GeomIdOffset);
			}
			throw new ApplicationException("null m_pMember on GetGeomID in shape");
		}

		public override string GetACDName()
		{
			return "Shape";
		}

		public override GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			int count = members.Count;
			for (int i = 0; i < count; i++)
			{
				GraphicsPath memberPath = members[i].GetGraphicsPath();
				// Parts stay separate figures; each part's path is freed once it has been copied
				// in.
				path.AddPath(memberPath, false);
				memberPath.Dispose();
			}
			return path;
		}

		public override List<ManagedGeometry> GetSubGeometry()
		{
			List<ManagedGeometry> result = new List<ManagedGeometry>();
			int count = members.Count;
			for (int i = 0; i < count; i++)
			{
				// Collects each part's sub-geometry in member order into one flat list.
				result.AddRange(members[i].GetSubGeometry());
			}
			return result;
		}

		public override void Reverse()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Managed disposal frees the parts and then the native shape, with the base call
				// in finally. Finalization frees only native memory.
				try
				{
					DisposeManaged();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					DisposeNative();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		/// <summary>
		/// Disposes the managed members, each of which frees its own native object, then this
		/// object's native shape.
		/// </summary>
		private void DisposeManaged()
		{
			DisposeMembers(members);
			DisposeNative();
		}

		private void DisposeNative()
		{
			DeleteNative();
		}
	}
}
