/*
 * Wraps a native group and keeps its members as managed geometry wrappers. XML loading goes
 * through the shape loader, which fills the native object and the members list in one pass.
 * Serialization, XML output, drawing paths and sub-geometry walk the members in order. Disposal
 * frees the members before the group's own native object.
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
	public unsafe partial class ManagedGroup : ManagedGeometry
	{
		/// <summary>
		/// The shape loader writes the ID at this same offset, since groups are built by that
		/// loader.
		/// </summary>
		private const int GeomIdOffset = 72;

		private List<ManagedGeometry> members;

		public List<ManagedGeometry> Members
		{
			get { return members; }
			set { members = value; }
		}

		public ManagedGroup(XmlNode XmlNode)
		{
			members = new List<ManagedGeometry>();
			// The shape loader expects the ID in child 1 and Circle, Polygon or Rectangle elements
			// from child 2 on; anything else throws ApplicationException.
			m_pMember = (atlas.Geometry*)ManagedShape.CreateUnmanaged(XmlNode, members);
			Filled = true;
		}

		public ManagedGroup()
		{
			// There is no native object yet, so GetGeomID and ShouldSplit need Load to run first.
			m_pMember = null;
			members = new List<ManagedGeometry>();
			Filled = true;
		}

		public override void GetObjectData(SerializationInfo si, StreamingContext sc)
		{
			base.GetObjectData(si, sc);
			for (int i = 0; i < members.Count; i++)
			{
				// Keys take the form "Member0,ManagedLine", so each entry is unique by index and
				// still carries the member's type.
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
			// With writeACD set, members follow the base output under names like "Line". Otherwise
			// they go inside a Members element under full type names.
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
			m_pMember = (atlas.Geometry*)ManagedShape.CreateUnmanaged(XmlNode, members);
		}

		public override void Save(XmlDocument doc)
		{
		}

		public override int GetGeomID()
		{
			if (m_pMember != null)
			{
				return *(int*)((byte*)m_pMember + GeomIdOffset);
			}
			throw new ApplicationException("null m_pMember on GetGeomID in group");
		}

		public override string GetACDName()
		{
			return "Group";
		}

		public override GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			int count = members.Count;
			for (int i = 0; i < count; i++)
			{
				GraphicsPath memberPath = members[i].GetGraphicsPath();
				// Passing false keeps each member a separate figure; each member's path is
				// disposed once AddPath has copied it.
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
				result.AddRange(members[i].GetSubGeometry());
			}
			return result;
		}

		public override void Reverse()
		{
		}

		public bool ShouldSplit
		{
			// Reads and writes a flag on the native object, so m_pMember must be set.
			get { return Module1.GroupGetFlag((atlas.Group*)m_pMember); }
			set { Module1.GroupSetFlag((atlas.Group*)m_pMember, value); }
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The base dispose runs in finally, so it still happens if freeing members throws.
				// The finalizer branch frees only native memory, as members may already be
				// finalized.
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
		/// object's native group.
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
