using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Globalization;

using System.Drawing;
using System.Drawing.Drawing2D;






namespace AtlasManaged
{
    [Serializable]
    public partial class ManagedRectangle : ManagedGeometry
    {
        /// <summary>
        /// This reads X from the bottom-right point at offset 8, not from the top-left point.
        /// </summary>
        public unsafe double TopLeftX
        {
            get
            {
                return *(double*)((byte*)atlas.Rect.GetBottomRight((atlas.Rect*)this.m_pMember) + 8);
            }
        }
        /// <summary>
        /// Y is read at offset 16 of the top-left point.
        /// </summary>
        public unsafe double TopLeftY
        {
            get
            {
                return *(double*)((byte*)atlas.Rect.GetTopLeft((atlas.Rect*)this.m_pMember) + 16);
            }
        }
        public unsafe ManagedRectangle(XmlNode XmlNode)
        {
            bool flag = false;
            try {
                this.m_pMember = (atlas.Geometry*)ManagedRectangle.CreateUnmanaged(XmlNode);
                base.Filled = true;
                flag = true;
            }
            finally {
                if (!flag) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Wraps an existing native rectangle without copying it; rectangles are always Filled.
        /// </summary>
        public unsafe ManagedRectangle(atlas.Rect* pRect)
        {
            bool flag = false;
            try {
                this.m_pMember = (atlas.Geometry*)pRect;
                base.Filled = true;
                flag = true;
            }
            finally {
                if (!flag) {
                    base.Dispose(true);
                }
            }
        }
        public unsafe ManagedRectangle()
        {
            bool flag = false;
            try {
                this.m_pMember = null;
                base.Filled = true;
                flag = true;
            }
            finally {
                if (!flag) {
                    base.Dispose(true);
                }
            }
        }
        public override XmlSchema GetSchema()
        {
            return null;
        }
        /// <summary>
        /// Builds a new polygon wrapper around natively generated geometry and copies both fill and
        /// line colours, so the polygon draws like the rectangle.
        /// </summary>
        public unsafe ManagedPolygon GetPolygon()
        {
            ManagedPolygon managedPolygon = new ManagedPolygon(atlas.Rect.GeneratePolygon((atlas.Rect*)this.m_pMember));
            Color colour = base.Colour;
            managedPolygon.Colour = colour;
            Color lineColour = base.LineColour;
            managedPolygon.LineColour = lineColour;
            return managedPolygon;
        }
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }

        /// <summary>
        /// Replaces m_pMember without releasing any native rectangle it already held.
        /// </summary>
        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedRectangle.CreateUnmanaged(XmlNode);
        }
        public override void Save(XmlDocument doc)
        {
        }

        public override int GetGeomID()
        {
            unsafe
            {
                if (this.m_pMember == null) {
                    throw new ApplicationException("null m_pMember on GetGeomID in rectangle");
                }
                return *(int*)((byte*)this.m_pMember + 72);
            }
        }
        public override string GetACDName()
        {
            return "Rectangle";
        }
        /// <summary>
        /// A rectangle is a leaf; its sub-geometry is itself and not its polygon edges.
        /// </summary>
        public override List<ManagedGeometry> GetSubGeometry()
        {
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            list.Add(this);
            return list;
        }
        /// <summary>
        /// Disposing destroys the native object, while finalization uses FinalizeNative; the base
        /// dispose always runs through finally.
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
    }
}
