/*
 * Wraps a native circle behind the managed geometry API and keeps it in m_pMember. Each
 * constructor builds a native circle from a centre and radius, rebuilds one from serialized or XML
 * data, or adopts an existing pointer. The getters, the serializers and GetGraphicsPath all read
 * back from that pointer, mostly through Module1 calls, and take the centre's X and Y at offsets 8
 * and 16 of the returned point. Allocating constructors use two guard flags: constructed frees the
 * raw block if native construction throws, and completed disposes the base if any later step
 * fails.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Data;
using System.Globalization;
using System.Xml;
using System.Xml.Schema;


using System.Drawing.Drawing2D;





namespace AtlasManaged
{
    [Serializable]
    public partial class ManagedCircle : ManagedGeometry
    {
        /// <summary>
        /// Read from the native circle on each get; no managed copy is kept.
        /// </summary>
        public unsafe double Radius
        {
            get
            {
                return Module1.CircleGetRadius((atlas.Circle*)this.m_pMember);
            }
        }
        /// <summary>
        /// The bounding box is recomputed before each read because the corner values at offsets 24
        /// and 8 are only valid after GeometryGetBounds.
        /// </summary>
        public unsafe double TopLeftX
        {
            get
            {
                Module1.GeometryGetBounds(this.m_pMember);
                return *(double*)((byte*)this.m_pMember + 24);
            }
        }
        public unsafe double TopLeftY
        {
            get
            {
                Module1.GeometryGetBounds(this.m_pMember);
                return *(double*)((byte*)this.m_pMember + 8);
            }
        }
        /// <summary>
        /// CircleGetCenter returns a point whose X is read at offset 8 and Y at offset 16.
        /// GetObjectData, WriteXml and GetGraphicsPath use the same offsets, so a layout change
        /// must touch all of them.
        /// </summary>
        public unsafe double CentreX
        {
            get
            {
                return *(double*)((byte*)Module1.CircleGetCenter((atlas.Circle*)this.m_pMember) + 8);
            }
        }
        public unsafe double CentreY
        {
            get
            {
                return *(double*)((byte*)Module1.CircleGetCenter((atlas.Circle*)this.m_pMember) + 16);
            }
        }
        public bool Clockwise
        {
            // U1 marshalling makes the bool cross as a single byte.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    return Module1.CircleIsClockwise((atlas.Circle*)this.m_pMember);
                }
            }
        }
        /// <summary>
        /// Builds a new native circle from the given centre and radius and marks the shape filled.
        /// </summary>
        public unsafe ManagedCircle(double centreX, double centreY, double radius)
        {
            bool completed = false;

            try {
                // If CircleConstruct throws, constructed stays false and the finally below frees
                // the raw block. If @new returns null, pCircle and so m_pMember end up null.
                atlas.Circle* memory = (atlas.Circle*)Module1.@new(176u);
                bool constructed = false;
                atlas.Circle* pCircle;
                try {
                    if (memory != null) {
                        pCircle = Module1.CircleConstruct(memory, centreX, centreY, radius);
                    }
                    else {
                        pCircle = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                // Assigned only after the inner try has finished, so m_pMember is never set to a
                // half-built circle.
                this.m_pMember = (atlas.Geometry*)pCircle;
                base.Filled = true;
                completed = true;
            }
            finally {
                // Reached when any step above threw; base.Dispose(true) runs and the exception
                // still leaves the constructor.
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Counterpart of GetObjectData. It reads CentreX, CentreY and Radius by name and builds a
        /// fresh native circle, then writes the stored GeomID into it because CircleConstruct takes
        /// no ID.
        /// </summary>
        public unsafe ManagedCircle(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
            bool completed = false;
            try {
                double centreX = si.GetDouble("CentreX");
                double centreY = si.GetDouble("CentreY");
                double radius = si.GetDouble("Radius");
                base.Filled = true;
                atlas.Circle* memory = (atlas.Circle*)Module1.@new(176u);
                bool constructed = false;
                atlas.Circle* pCircle;
                try {
                    if (memory != null) {
                        pCircle = Module1.CircleConstruct(memory, centreX, centreY, radius);
                    }
                    else {
                        pCircle = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                this.m_pMember = (atlas.Geometry*)pCircle;
                this.m_pMember->GeomID = si.GetInt32("GeomID");
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Adopts the given native circle without copying it. The pointer becomes m_pMember, so
        /// later disposal passes it through DeleteNative.
        /// </summary>
        public unsafe ManagedCircle(atlas.Circle* pCircle)
        {
            bool completed = false;
            try {
                base.Filled = true;
                this.m_pMember = (atlas.Geometry*)pCircle;
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Builds the native circle through CreateUnmanaged, so a bad centre or radius surfaces as
        /// an ApplicationException that carries the GeomID.
        /// </summary>
        public unsafe ManagedCircle(XmlNode XmlNode)
        {
            bool completed = false;
            try {
                this.m_pMember = (atlas.Geometry*)ManagedCircle.CreateUnmanaged(XmlNode);
                base.Filled = true;
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Leaves m_pMember null for Load or ReadXml to fill; until then GetGeomID throws
        /// ApplicationException.
        /// </summary>
        public unsafe ManagedCircle()
        {
            bool completed = false;
            try {
                this.m_pMember = null;
                base.Filled = true;
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Base data goes first, then the centre and radius under the names the serialization
        /// constructor reads back.
        /// </summary>
        public unsafe override void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            base.GetObjectData(si, sc);
            atlas.Circle* pCircle = (atlas.Circle*)this.m_pMember;
            si.AddValue("CentreX", *(double*)((byte*)Module1.CircleGetCenter(pCircle) + 8));
            si.AddValue("CentreY", *(double*)((byte*)Module1.CircleGetCenter(pCircle) + 16));
            si.AddValue("Radius", Module1.CircleGetRadius(pCircle));
        }

        public override XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Builds a default native circle and lets the base read its own elements. It then reads
        /// the next three elements by position as centre X, centre Y and radius, parsed in
        /// readingCulture. Their names are not checked, so the order must match WriteXml.
        /// </summary>
        public unsafe override void ReadXml(XmlReader reader, CultureInfo readingCulture)
        {
            atlas.Circle* memory = (atlas.Circle*)Module1.@new(176u);
            bool constructed = false;
            atlas.Circle* pCircle;
            try {
                if (memory != null) {
                    pCircle = Module1.CircleConstruct(memory);
                }
                else {
                    pCircle = null;
                }
                constructed = true;
            }
            finally {
                if (!constructed) {
                    Module1.delete(memory);
                }
            }
            this.m_pMember = (atlas.Geometry*)pCircle;
            base.ReadXml(reader, readingCulture);
            double x = Double.Parse(reader.ReadElementString(), readingCulture);
            double y = Double.Parse(reader.ReadElementString(), readingCulture);
            double r = Double.Parse(reader.ReadElementString(), readingCulture);
            Module1.CircleSetCenter((atlas.Circle*)this.m_pMember, x, y);
            Module1.CircleSetRadius((atlas.Circle*)this.m_pMember, r);
        }
        /// <summary>
        /// Writes the base elements, then CentreX, CentreY and Radius formatted with
        /// writingCulture, in the order ReadXml consumes them.
        /// </summary>
        public unsafe override void WriteXml(XmlWriter writer, [MarshalAs(UnmanagedType.U1)] bool writeACD, CultureInfo writingCulture)
        {
            base.WriteXml(writer, writeACD, writingCulture);
            atlas.Circle* pCircle = (atlas.Circle*)this.m_pMember;
            string centreX = (*(double*)((byte*)Module1.CircleGetCenter(pCircle) + 8)).ToString(writingCulture);
            string centreY = (*(double*)((byte*)Module1.CircleGetCenter(pCircle) + 16)).ToString(writingCulture);
            string radius = Module1.CircleGetRadius(pCircle).ToString(writingCulture);
            writer.WriteElementString("CentreX", centreX);
            writer.WriteElementString("CentreY", centreY);
            writer.WriteElementString("Radius", radius);
        }
        /// <summary>
        /// Plain XML form: the same as the three-argument overload with writeACD false.
        /// </summary>
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }

        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedCircle.CreateUnmanaged(XmlNode);
        }
        public override void Save(XmlDocument doc)
        {
        }
        /// <summary>
        /// Child 0 is not read. Child 1 holds the GeomID, and children 2 to 4 hold the centre X,
        /// centre Y and radius, all parsed with the current culture. The ID is parsed outside the
        /// try, so a bad ID throws the raw parse exception, while later failures are wrapped in an
        /// ApplicationException that names the ID.
        /// </summary>
        public static unsafe atlas.Circle* CreateUnmanaged(XmlNode xmlNode)
        {
            int geomID = Int32.Parse(xmlNode.ChildNodes[1].InnerText);
            try
            {
                double centreX = Double.Parse(xmlNode.ChildNodes[2].InnerText);
                double centreY = Double.Parse(xmlNode.ChildNodes[3].InnerText);
                double radius = Double.Parse(xmlNode.ChildNodes[4].InnerText);
                atlas.Circle* memory = (atlas.Circle*)Module1.@new(176u);
                bool constructed = false;
                atlas.Circle* pCircle;
                try {
                    if (memory != null) {
                        pCircle = Module1.CircleConstruct(memory, centreX, centreY, radius);
                    }
                    else {
                        pCircle = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                ((atlas.Geometry*)pCircle)->GeomID = geomID;
                return pCircle;
            }
            catch (Exception innerException)
            {
                throw new ApplicationException(string.Format("Error loading ManagedCircle GeomID = {0}", geomID), innerException);
            }
        }
        /// <summary>
        /// Throws instead of reading through a null m_pMember, as left by the parameterless
        /// constructor.
        /// </summary>
        public override int GetGeomID()
        {
            unsafe
            {
                if (this.m_pMember == null) {
                    throw new ApplicationException("null m_pMember on GetGeomID in circle");
                }
                return this.m_pMember->GeomID;
            }
        }
        public override string GetACDName()
        {
            return "Circle";
        }
        /// <summary>
        /// GDI+ gets the circle as an ellipse inside its bounding square.
        /// </summary>
        public override GraphicsPath GetGraphicsPath()
        {
            unsafe
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                double diameter = Module1.CircleGetRadius((atlas.Circle*)this.m_pMember) * 2;
                double centreY = *(double*)((byte*)Module1.CircleGetCenter((atlas.Circle*)this.m_pMember) + 16);
                double radius = Module1.CircleGetRadius((atlas.Circle*)this.m_pMember);
                double centreX = *(double*)((byte*)Module1.CircleGetCenter((atlas.Circle*)this.m_pMember) + 8);
                float size = (float)diameter;
                // Left and top are the centre minus the radius, and both sides are the diameter.
                // For example, centre (10, 5) with radius 3 gives a 6 by 6 square at (7, 2). The
                // doubles are narrowed to float.
                graphicsPath.AddEllipse((float)(centreX - radius), (float)(centreY - radius), size, size);
                return graphicsPath;
            }
        }
        /// <summary>
        /// A circle is a leaf, so its only sub-geometry is itself; ManagedPolygon.GetSubGeometry
        /// flattens its members through this method.
        /// </summary>
        public override List<ManagedGeometry> GetSubGeometry()
        {
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            list.Add(this);
            return list;
        }

        /// <summary>
        /// When disposing is true (explicit disposal), DestroyNative runs; when it is false
        /// (finalizer), only FinalizeNative runs. In both paths the base is disposed in a finally,
        /// so that step runs even when native deletion throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing) {
                try {
                    this.DestroyNative();
                }
                finally {
                    base.Dispose(true);
                }
                return;
            }
            try {
                this.FinalizeNative();
            }
            finally {
                base.Dispose(false);
            }
        }
        /// <summary>
        /// Explicit-dispose path. A circle has no managed members to release, unlike
        /// ManagedPolygon, so it does the same as the finalizer path.
        /// </summary>
        private void DestroyNative()
        {
            this.FinalizeNative();
        }
        private void FinalizeNative()
        {
            base.DeleteNative();
        }
    }
}
