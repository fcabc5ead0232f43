/*
 * Wraps a native path built from line, arc and nested path segments, keeping a managed wrapper for
 * each segment in the members list in native order. AllocateNativePath allocates and constructs
 * the native path. CreateUnmanaged fills it from XML, and the deserialization constructor fills it
 * from saved member entries; both link each segment in with PathAdd. AddMember does the same for
 * segments added later. Disposal frees the members before the path's own native object.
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
	public unsafe partial class ManagedPath : ManagedGeometry
	{
		private const uint NativePathSize = 136;
		/// <summary>
		/// The ID is written at this offset on creation and read back from it in GetGeomID.
		/// </summary>
		private const int GeomIdOffset = 72;

		private List<ManagedGeometry> members;

		public ManagedPath(SerializationInfo si, StreamingContext sc)
			: base(si, sc)
		{
			members = new List<ManagedGeometry>();
			m_pMember = (atlas.Geometry*)AllocateNativePath();

			SerializationInfoEnumerator entries = si.GetEnumerator();
			int index = 0;
			while (entries.MoveNext())
			{
				// Entries come from GetObjectData's Member keys, and ObjectType is each stored
				// member's runtime type. Entries of other types, such as base fields, are skipped,
				// so index always points at the member just added.
				string typeName = entries.ObjectType.FullName;
				if (typeName == "AtlasManaged.ManagedLine")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.PathAdd((atlas.Path*)m_pMember, (atlas.Line*)members[index].GetGeometry());
					index++;
				}
				else if (typeName == "AtlasManaged.ManagedArc")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.PathAdd((atlas.Path*)m_pMember, (atlas.NativeArc*)members[index].GetGeometry());
					index++;
				}
				else if (typeName == "AtlasManaged.ManagedPath")
				{
					members.Add((ManagedGeometry)entries.Value);
					Module1.PathAdd((atlas.Path*)m_pMember, (atlas.Path*)members[index].GetGeometry());
					index++;
				}
			}
			*(int*)((byte*)m_pMember + GeomIdOffset) = si.GetInt32("GeomID");
		}

		public ManagedPath(XmlNode XmlNode)
		{
			members = new List<ManagedGeometry>();
			m_pMember = (atlas.Geometry*)CreateUnmanaged(XmlNode, members);
		}

		public ManagedPath()
		{
			m_pMember = (atlas.Geometry*)AllocateNativePath();
			members = new List<ManagedGeometry>();
		}

		private static atlas.Path* AllocateNativePath()
		{
			atlas.Path* memory = (atlas.Path*)Module1.@new(NativePathSize);
			// A failed allocation returns null rather than throwing, and the caller gets no native
			// path.
			if (memory == null)
			{
				return null;
			}
			// If construction throws, the raw memory is freed before rethrowing.
			try
			{
				return Module1.PathConstruct(memory);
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

		public List<ManagedGeometry> Members
		{
			get { return members; }
			set { members = value; }
		}

		public override void Load(XmlNode XmlNode)
		{
			// The old native path is freed first; members read here are appended to the current
			// list.
			DeleteNative();
			m_pMember = (atlas.Geometry*)CreateUnmanaged(XmlNode, members);
		}

		public override void Save(XmlDocument doc)
		{
		}

		public static atlas.Path* CreateUnmanaged(XmlNode xmlNode, List<ManagedGeometry> managedList)
		{
			// Child 1 holds the ID and segments start at child 2. A bad ID throws from int.Parse
			// before anything is allocated, so the catch below only handles failures after that
			// point.
			int geomID = int.Parse(xmlNode.ChildNodes[1].InnerText);
			atlas.Path* path = null;
			try
			{
				path = AllocateNativePath();
				*(int*)((byte*)path + GeomIdOffset) = geomID;

				int count = xmlNode.ChildNodes.Count;
				for (int i = 2; i < count; i++)
				{
					XmlNode child = xmlNode.ChildNodes[i];
					// Each segment child is read twice: once into a native object linked into the
					// path, and once into a managed wrapper when a list is given.
					if (child.Name.Equals("Line"))
					{
						Module1.PathAdd(path, ManagedLine.CreateUnmanaged(child));
						if (managedList != null)
						{
							managedList.Add(new ManagedLine(child));
						}
					}
					else if (child.Name.Equals("Arc"))
					{
						Module1.PathAdd(path, ManagedArc.CreateUnmanaged(child));
						if (managedList != null)
						{
							managedList.Add(new ManagedArc(child));
						}
					}
					else
					{
						throw new Exception("unknown element on path load");
					}
				}
				return path;
			}
			catch (Exception ex)
			{
				// Frees the partly built path and wraps the cause with the ID, for example "Error
				// loading ManagedPath GeomID = 7".
				FreeNative((atlas.Geometry*)path);
				throw new ApplicationException(string.Format("Error loading ManagedPath GeomID = {0}", geomID), ex);
			}
		}

		public override int GetGeomID()
		{
			if (m_pMember != null)
			{
				return *(int*)((byte*)m_pMember + GeomIdOffset);
			}
			throw new ApplicationException("null m_pMember on GetGeomID in path");
		}

		public override string GetACDName()
		{
			return "Path";
		}

		public void AddMember(ManagedGeometry geometry)
		{
			// Dispatches by ACD name to the typed overloads; any other name adds nothing.
			string name = geometry.GetACDName();
			if (name == "Line")
			{
				AddMember((ManagedLine)geometry);
			}
			else if (name == "Arc")
			{
				AddMember((ManagedArc)geometry);
			}
			else if (name == "Path")
			{
				AddMember((ManagedPath)geometry);
			}
		}

		public override GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			int count = members.Count;
			for (int i = 0; i < count; i++)
			{
				GraphicsPath memberPath = members[i].GetGraphicsPath();
				// Passing true joins each member's first figure to the previous one, so the
				// segments form one continuous outline.
				path.AddPath(memberPath, true);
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
				result.AddRange(members[i].GetSubGeometry());
			}
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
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

		public void AddMember(ManagedLine line)
		{
			// The managed list and the native path grow together, which keeps them in the same
			// order. m_pMember must already hold a native path.
			members.Add(line);
			Module1.PathAdd((atlas.Path*)m_pMember, (atlas.Line*)line.GetGeometry());
		}

		public void AddMember(ManagedArc arc)
		{
			members.Add(arc);
			Module1.PathAdd((atlas.Path*)m_pMember, (atlas.NativeArc*)arc.GetGeometry());
		}

		public void AddMember(ManagedPath path)
		{
			members.Add(path);
			Module1.PathAdd((atlas.Path*)m_pMember, (atlas.Path*)path.GetGeometry());
		}

		/// <summary>
		/// Reverses each member and then their order, so the path runs the other way.
		/// </summary>
		public override void Reverse()
		{
			foreach (ManagedGeometry member in members)
			{
				member.Reverse();
			}
			members.Reverse();
		}

		/// <summary>
		/// Disposes the managed members, each of which frees its own native object, then this
		/// object's native path.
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
