/*
 * Wraps a native rectangle in m_pMember and keeps it, both in XML and in serialized form, as
 * top-left X and Y, width and height. ConstructNative is the single place that allocates and sets
 * up the native rectangle from those four values, and both the XML and the serialization paths use
 * it. GetValues turns the native min and max points back into the same four values in ValueNames
 * order. GetPolygon converts the rectangle into a ManagedPolygon of lines.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;

using System.Drawing;
using System.Drawing.Drawing2D;






namespace AtlasManaged
{
    [Serializable]
    public partial class ManagedRectangle : ManagedGeometry
    {
        /// <summary>
        /// X is read at offset 8 of the top-left point.
        /// </summary>
        public unsafe double TopLeftX
        {
            get
            {
                return *(double*)((byte*)Module1.RectGetMinPoint((atlas.Rect*)this.m_pMember) + 8);
            }
        }
        /// <summary>
        /// Y is read at offset 16 of the same min point.
        /// </summary>
        public unsafe double TopLeftY
        {
            get
            {
                return *(double*)((byte*)Module1.RectGetMinPoint((atlas.Rect*)this.m_pMember) + 16);
            }
        }
        /// <summary>
        /// Builds through CreateUnmanaged; a failure disposes the base before the exception leaves.
        /// </summary>
        public unsafe ManagedRectangle(XmlNode XmlNode)
        {
            bool completed = false;
            try {
                this.m_pMember = (atlas.Geometry*)ManagedRectangle.CreateUnmanaged(XmlNode);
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
        /// Adopts the given native rectangle without copying it.
        /// </summary>
        public unsafe ManagedRectangle(atlas.Rect* pRect)
        {
            bool completed = false;
            try {
                this.m_pMember = (atlas.Geometry*)pRect;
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
        /// m_pMember stays null until Load sets it; GetGeomID throws until then.
        /// </summary>
        public unsafe ManagedRectangle()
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
        public override XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// The native polygon from RectToPolygon goes to the ManagedPolygon pointer constructor,
        /// which wraps each edge as a ManagedLine and sets Filled to true. Colour and LineColour
        /// are copied over.
        /// </summary>
        public unsafe ManagedPolygon GetPolygon()
        {
            ManagedPolygon managedPolygon = new ManagedPolygon(Module1.RectToPolygon((atlas.Rect*)this.m_pMember));
            managedPolygon.Colour = base.Colour;
            managedPolygon.LineColour = base.LineColour;
            return managedPolygon;
        }
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }

        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedRectangle.CreateUnmanaged(XmlNode);
        }
        public override void Save(XmlDocument doc)
        {
        }

        /// <summary>
        /// Throws instead of reading through a null m_pMember.
        /// </summary>
        public override int GetGeomID()
        {
            unsafe
            {
                if (this.m_pMember == null) {
                    throw new ApplicationException("null m_pMember on GetGeomID in rectangle");
                }
                return this.m_pMember->GeomID;
            }
        }
        public override string GetACDName()
        {
            return "Rectangle";
        }
        /// <summary>
        /// A rectangle is a leaf, so it is its own only sub-geometry.
        /// </summary>
        public override List<ManagedGeometry> GetSubGeometry()
        {
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            list.Add(this);
            return list;
        }
        /// <summary>
        /// Explicit disposal (true) runs DestroyNative; the finalizer (false) runs only
        /// FinalizeNative. In both paths the base is disposed in a finally.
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
        /// Byte size of the native rectangle; it has to match the native layout.
        /// </summary>
        private const uint NativeRectSize = 128;
        /// <summary>
        /// Order of the four values from GetValues. GetObjectData and WriteXml share it, and the
        /// serialization constructor reads the same names back.
        /// </summary>
        private static readonly string[] ValueNames = { "X", "Y", "Width", "Height" };

        /// <summary>
        /// Reads the four values by name and rebuilds through ConstructNative, then restores the
        /// GeomID, which ConstructNative does not set.
        /// </summary>
        public unsafe ManagedRectangle(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
            this.m_pMember = (atlas.Geometry*)ManagedRectangle.ConstructNative(si.GetDouble("X"), si.GetDouble("Y"), si.GetDouble("Width"), si.GetDouble("Height"));
            this.m_pMember->GeomID = si.GetInt32("GeomID");
        }
        /// <summary>
        /// X, Y (the top-left corner), Width and Height, in the order the XML and the serialized
        /// data hold them.
        /// </summary>
        private unsafe double[] GetValues()
        {
            // Width and height are derived as the max point minus the top-left; for example,
            // top-left (2, 3) and max point (7, 11) give 2, 3, 5, 8.
            atlas.Point* max = Module1.RectGetMaxPoint((atlas.Rect*)this.m_pMember);
            double x = this.TopLeftX;
            double y = this.TopLeftY;
            return new double[] { x, y, *(double*)((byte*)max + 8) - x, *(double*)((byte*)max + 16) - y };
        }
        private static unsafe atlas.Rect* ConstructNative(double x, double y, double width, double height)
        {
            atlas.Rect* memory = (atlas.Rect*)Module1.@new(NativeRectSize);
            bool constructed = false;
            atlas.Rect* pRect;
            try {
                if (memory != null) {
                    pRect = Module1.RectConstruct(memory);
                    atlas.Point origin;
                    Module1.PointConstruct(&origin, x, y);
                    Module1.RectSetOrigin(pRect, &origin);
                    Module1.RectSetSize(pRect, width, height);
                }
                else {
                    pRect = null;
                }
                constructed = true;
            }
            finally {
                if (!constructed) {
                    Module1.delete(memory);
                }
            }
            return pRect;
        }
        /// <summary>
        /// Child 1 is the GeomID and children 2 to 5 are the top-left X and Y, the width and the
        /// height. Parsing uses the current culture.
        /// </summary>
        public static unsafe atlas.Rect* CreateUnmanaged(XmlNode xmlNode)
        {
            int geomID = Int32.Parse(xmlNode.ChildNodes[1].InnerText);
            try
            {
                double x = Double.Parse(xmlNode.ChildNodes[2].InnerText);
                double y = Double.Parse(xmlNode.ChildNodes[3].InnerText);
                double width = Double.Parse(xmlNode.ChildNodes[4].InnerText);
                double height = Double.Parse(xmlNode.ChildNodes[5].InnerText);
                atlas.Rect* pRect = ManagedRectangle.ConstructNative(x, y, width, height);
                ((atlas.Geometry*)pRect)->GeomID = geomID;
                return pRect;
            }
            catch (Exception innerException)
            {
                throw new ApplicationException(string.Format("Error loading ManagedRectangle GeomID = {0}", geomID), innerException);
            }
        }
        /// <summary>
        /// Base values go first, then X, Y, Width and Height.
        /// </summary>
        public override void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            base.GetObjectData(si, sc);
            ManagedGeometry.AddValues(si, ValueNames, this.GetValues());
        }
        public override void WriteXml(XmlWriter writer, [MarshalAs(UnmanagedType.U1)] bool writeACD, CultureInfo writingCulture)
        {
            base.WriteXml(writer, writeACD, writingCulture);
            ManagedGeometry.WriteValues(writer, ValueNames, this.GetValues(), writingCulture);
        }
        public override GraphicsPath GetGraphicsPath()
        {
            double[] values = this.GetValues();
            GraphicsPath graphicsPath = new GraphicsPath();
            // Top-left and size go straight into a RectangleF, narrowed to float.
            graphicsPath.AddRectangle(new RectangleF((float)values[0], (float)values[1], (float)values[2], (float)values[3]));
            return graphicsPath;
        }
        /// <summary>
        /// A rectangle has no managed members to release, so explicit disposal does the same as the
        /// finalizer path.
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
