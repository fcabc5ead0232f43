using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;

namespace AtlasManaged
{
	/// <summary>
	/// Base of every geometry kind: the native geometry it wraps, its drawing attributes, and the
	/// XML, serialization and release rules that the kinds share.
	/// </summary>
	[Serializable]
	public abstract unsafe class ManagedGeometry : ISerializable, IDisposable
	{
		protected atlas.Geometry* m_pMember;
		private bool m_bFilled;
		private Color m_Colour;
		private Color m_LineColour;

		protected ManagedGeometry()
		{
		}

		protected ManagedGeometry(SerializationInfo si, StreamingContext sc)
		{
			m_bFilled = si.GetBoolean("Filled");
			m_Colour = Color.FromArgb(si.GetInt32("Colour"));
			m_LineColour = Color.FromArgb(si.GetInt32("LineColour"));
		}

		~ManagedGeometry()
		{
			Dispose(false);
		}

		public atlas.Geometry* GetGeometry()
		{
			return m_pMember;
		}

		public bool Filled
		{
			get { return m_bFilled; }
			set { m_bFilled = value; }
		}

		public Color Colour
		{
			get { return m_Colour; }
			set { m_Colour = value; }
		}

		public Color LineColour
		{
			get { return m_LineColour; }
			set { m_LineColour = value; }
		}

		public virtual void GetObjectData(SerializationInfo si, StreamingContext sc)
		{
			si.AddValue("GeomID", GetGeomID());
			si.AddValue("Filled", m_bFilled);
			si.AddValue("Colour", m_Colour.ToArgb());
			si.AddValue("LineColour", m_LineColour.ToArgb());
		}

		public abstract XmlSchema GetSchema();

		/// <summary>
		/// Starts on the element that WriteXml filled and reads its Colour and GeomID; the kind
		/// reads the rest.
		/// </summary>
		public virtual void ReadXml(XmlReader reader, CultureInfo readingCulture)
		{
			reader.ReadStartElement();
			m_Colour = Color.FromArgb(int.Parse(reader.ReadElementString("Colour"), readingCulture));
			m_pMember->GeomID = int.Parse(reader.ReadElementString("GeomID"), readingCulture);
		}

		/// <summary>
		/// Writes child 0 (Colour) and child 1 (GeomID) inside the element the caller opened; the
		/// kind writes its data after them.
		/// </summary>
		public virtual void WriteXml(XmlWriter writer, bool writeACD, CultureInfo writingCulture)
		{
			writer.WriteElementString("Colour", m_Colour.ToArgb().ToString(writingCulture));
			writer.WriteElementString("GeomID", GetGeomID().ToString(writingCulture));
		}

		/// <summary>
		/// Writes a kind's values as elements under their names, in order.
		/// </summary>
		protected static void WriteValues(XmlWriter writer, string[] names, double[] values, CultureInfo writingCulture)
		{
			for (int i = 0; i < values.Length; i++)
			{
				writer.WriteElementString(names[i], values[i].ToString(writingCulture));
			}
		}

		protected static void AddValues(SerializationInfo si, string[] names, double[] values)
		{
			for (int i = 0; i < values.Length; i++)
			{
				si.AddValue(names[i], values[i]);
			}
		}

		public abstract void WriteXml(XmlWriter writer, CultureInfo writingCulture);
		public abstract void Load(XmlNode XmlNode);
		public abstract void Save(XmlDocument doc);
		public abstract int GetGeomID();
		public abstract string GetACDName();
		public abstract GraphicsPath GetGraphicsPath();
		public abstract List<ManagedGeometry> GetSubGeometry();

		public virtual void Reverse()
		{
		}

		public virtual void ApplyOverUnderCuts(double amount)
		{
		}

		/// <summary>
		/// Frees this object's native geometry once. A native composite does not own its members,
		/// so only its own block goes.
		/// </summary>
		protected void DeleteNative()
		{
			FreeNative(m_pMember);
			m_pMember = null;
		}

		/// <summary>
		/// Destructs and frees a native geometry, if there is one.
		/// </summary>
		protected static void FreeNative(atlas.Geometry* pGeometry)
		{
			if (pGeometry != null)
			{
				Module1.GeometryDestruct(pGeometry);
				Module1.delete(pGeometry);
			}
		}

		/// <summary>
		/// A composite's members are its own: disposing it disposes them.
		/// </summary>
		protected static void DisposeMembers(List<ManagedGeometry> members)
		{
			foreach (ManagedGeometry member in members)
			{
				member.Dispose();
			}
		}

		/// <summary>
		/// The kinds free their native objects before calling this; what a failed constructor left
		/// behind is freed here.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			DeleteNative();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
