/*
 * Wraps one native arc and reads each value back from the native object. The five values keep one
 * order across XML, binary serialization and the GDI+ outline. Both builders, the deserializing
 * constructor and CreateUnmanaged, go through ConstructNative. The empty constructor leaves no
 * native object, so Load must run before any value is read.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;

using System.Drawing.Drawing2D;

namespace AtlasManaged
{
    /// <summary>
    /// A circular arc: centre, radius, start angle and sweep, in radians. A negative sweep runs
    /// clockwise.
    /// </summary>
    [Serializable]
    public class ManagedArc : ManagedGeometry
    {
        /// <summary>
        /// Byte size of the native arc; it has to match the native layout.
        /// </summary>
        private const uint NativeArcSize = 128;

        /// <summary>
        /// The base constructor has already restored Filled and the colours. This builds a new
        /// native arc and puts back the GeomID that the base GetObjectData stored.
        /// </summary>
        public unsafe ManagedArc(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
            this.m_pMember = (atlas.Geometry*)ManagedArc.ConstructNative(si.GetDouble("CentreX"), si.GetDouble("CentreY"),
                si.GetDouble("Radius"), si.GetDouble("StartAngle"), si.GetDouble("SweepAngle"));
            this.m_pMember->GeomID = si.GetInt32("GeomID");
        }
        /// <summary>
        /// Child 0, Colour, is never read, so Colour stays at its default and writes back as 0.
        /// </summary>
        public unsafe ManagedArc(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedArc.CreateUnmanaged(XmlNode);
        }
        public unsafe ManagedArc()
        {
            this.m_pMember = null;
        }

        /// <summary>
        /// The values in the order the XML and the serialized data hold them: CentreX, CentreY,
        /// Radius, StartAngle, SweepAngle.
        /// </summary>
        private unsafe double[] GetValues()
        {
            // The centre's x and y are read 8 and 16 bytes into the 24-byte native point, so these
            // offsets are tied to that layout.
            atlas.NativeArc* pArc = (atlas.NativeArc*)this.m_pMember;
            atlas.Point* centre = Module1.ArcGetCenter(pArc);
            return new double[] { *(double*)((byte*)centre + 8), *(double*)((byte*)centre + 16),
                Module1.ArcGetRadius(pArc), Module1.ArcGetStartAngle(pArc), Module1.ArcGetSweepAngle(pArc) };
        }
        /// <summary>
        /// Index i names value i of GetValues and child i + 2 in CreateUnmanaged. The same keys are
        /// used both to store and to read serialized data.
        /// </summary>
        private static readonly string[] ValueNames = { "CentreX", "CentreY", "Radius", "StartAngle", "SweepAngle" };

        private static unsafe atlas.NativeArc* ConstructNative(double centreX, double centreY, double radius, double startAngle, double sweepAngle)
        {
            atlas.NativeArc* memory = (atlas.NativeArc*)Module1.@new(NativeArcSize);
            bool constructed = false;
            atlas.NativeArc* pArc;
            try {
                if (memory != null) {
                    pArc = Module1.ArcConstruct(memory, centreX, centreY, radius, startAngle, sweepAngle);
                }
                else {
                    pArc = null;
                }
                // This is set only once ArcConstruct returns, so if it throws, the finally block
                // frees the raw block. A null allocation skips construction and returns null.
                constructed = true;
            }
            finally {
                if (!constructed) {
                    Module1.delete(memory);
                }
            }
            return pArc;
        }

        public override void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            base.GetObjectData(si, sc);
            ManagedGeometry.AddValues(si, ValueNames, this.GetValues());
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        public override void WriteXml(XmlWriter writer, [MarshalAs(UnmanagedType.U1)] bool writeACD, CultureInfo writingCulture)
        {
            base.WriteXml(writer, writeACD, writingCulture);
            // These follow the base's Colour and GeomID as children 2 to 6, the positions
            // CreateUnmanaged reads back.
            ManagedGeometry.WriteValues(writer, ValueNames, this.GetValues(), writingCulture);
        }
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }

        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedArc.CreateUnmanaged(XmlNode);
        }
        public override void Save(XmlDocument doc)
        {
        }
        /// <summary>
        /// Child 1 is the GeomID and children 2 to 6 are centreX, centreY, radius, start angle and
        /// sweep. Parsing uses the current culture.
        /// </summary>
        public static unsafe atlas.NativeArc* CreateUnmanaged(XmlNode xmlNode)
        {
            // Parsed outside the try so the error message can name it, which means a bad GeomID
            // itself escapes unwrapped.
            int geomID = Int32.Parse(xmlNode.ChildNodes[1].InnerText);
            try
            {
                double[] values = new double[5];
                for (int i = 0; i < values.Length; i++) {
                    // CentreX at child 2 lands in values[0], and SweepAngle at child 6 lands in
                    // values[4].
                    values[i] = Double.Parse(xmlNode.ChildNodes[i + 2].InnerText);
                }
                atlas.NativeArc* pArc = ManagedArc.ConstructNative(values[0], values[1], values[2], values[3], values[4]);
                ((atlas.Geometry*)pArc)->GeomID = geomID;
                return pArc;
            }
            catch (Exception innerException)
            {
                // For example, GeomID 2 gives "Error loading ManagedArc GeomID = 2".
                throw new ApplicationException(string.Format("Error loading ManagedArc GeomID = {0}", geomID), innerException);
            }
        }
        public override int GetGeomID()
        {
            unsafe
            {
                // A disposed or never loaded arc has no native object, so this throws instead of
                // reading through null.
                if (this.m_pMember == null) {
                    throw new ApplicationException("null m_pMember on GetGeomID in arc");
                }
                return this.m_pMember->GeomID;
            }
        }
        public override string GetACDName()
        {
            return "Arc";
        }
        /// <summary>
        /// GDI+ measures arc angles in degrees from the x axis towards y, the same way round as the
        /// native radians.
        /// </summary>
        public override GraphicsPath GetGraphicsPath()
        {
            double[] values = this.GetValues();
            double radius = values[2];
            GraphicsPath graphicsPath = new GraphicsPath();
            // The rectangle bounds the whole circle: centre (10, 5) and radius 5 give left 5, top
            // 0 and side 10. A start of -π/2 and a sweep of π become -90° and 180°.
            graphicsPath.AddArc((float)(values[0] - radius), (float)(values[1] - radius), (float)(radius * 2), (float)(radius * 2),
                (float)(values[3] * 180 / Math.PI), (float)(values[4] * 180 / Math.PI));
            return graphicsPath;
        }
        public override List<ManagedGeometry> GetSubGeometry()
        {
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            // An arc is a leaf, so flattening a path or polygon yields this same object.
            list.Add(this);
            return list;
        }
        /// <summary>
        /// The same arc run the other way: it starts where it ended and sweeps back.
        /// </summary>
        public unsafe override void Reverse()
        {
            double[] values = this.GetValues();
            // The ID is kept across the in-place construct below and written back, so the arc
            // keeps it whatever the constructor leaves in the header.
            int geomID = this.m_pMember->GeomID;
            // The old end becomes the start and the sweep flips. Start -90° with sweep 180°
            // becomes start 90° with sweep -180°, the same points run backwards.
            Module1.ArcConstruct((atlas.NativeArc*)this.m_pMember, values[0], values[1], values[2], values[3] + values[4], -values[4]);
            this.m_pMember->GeomID = geomID;
        }
    }
}
