/*
 * Keeps a native polygon in m_pMember alongside _members, a managed list of wrappers for its
 * lines, arcs and paths. Each construction path fills both. Deserialization adds each member to
 * the list and passes the pointer from its GetGeometry to PolygonAdd. The XML path builds the
 * native members and, when given a list, separate managed wrappers from the same nodes. The
 * pointer constructor wraps each native member as a ManagedLine. Drawing, sub-geometry, reversal,
 * XML writing and serialization then work from _members, and explicit disposal releases the
 * members before the native polygon.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Data;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Globalization;

using System.Drawing.Drawing2D;


namespace AtlasManaged
{
    [Serializable]
    public partial class ManagedPolygon : ManagedGeometry
    {
        /// <summary>
        /// Managed wrappers for the polygon's members, in outline order; WriteXml, GetObjectData,
        /// GetGraphicsPath, GetSubGeometry and Reverse all iterate it.
        /// </summary>
        private List<ManagedGeometry> _members;
        /// <summary>
        /// Rebuilds from GetObjectData's output. An empty native polygon is made first. Then every
        /// serialized value whose runtime type is ManagedLine, ManagedArc or ManagedPath becomes a
        /// member; other entries, such as GeomID, are skipped.
        /// </summary>
        public unsafe ManagedPolygon(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
            bool completed = false;
            SerializationInfoEnumerator enumerator;
            try {
                base.Filled = true;
                this._members = new List<ManagedGeometry>();
                atlas.Polygon* memory = (atlas.Polygon*)Module1.@new(152u);
                bool constructed = false;
                atlas.Polygon* pPolygon;
                try {
                    if (memory != null) {
                        pPolygon = Module1.PolygonConstruct(memory);
                    }
                    else
                    {
                        pPolygon = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                this.m_pMember = (atlas.Geometry*)pPolygon;
                // Entries are matched by type, not by their Member0, Member1 names, so members are
                // added in the order the enumerator yields them.
                enumerator = si.GetEnumerator();
                int index = 0;
                if (enumerator.MoveNext())
                {
                    do {
                        // index counts only the accepted members, so it stays in step with _members
                        // and never with the enumerator position.
                        if (enumerator.ObjectType.FullName == "AtlasManaged.ManagedLine") {
                            this._members.Add((ManagedGeometry)enumerator.Value);
                            // The native polygon receives the pointer returned by the member's
                            // GetGeometry, so the polygon's member is reached through the same
                            // wrapper that sits in _members.
                            Module1.PolygonAdd((atlas.Polygon*)this.m_pMember, (atlas.Line*)this._members[index].GetGeometry());
                            index++;
                        }
                        else if (enumerator.ObjectType.FullName == "AtlasManaged.ManagedArc") {
                            this._members.Add((ManagedGeometry)enumerator.Value);
                            Module1.PolygonAdd((atlas.Polygon*)this.m_pMember, (atlas.NativeArc*)this._members[index].GetGeometry());
                            index++;
                        }
                        else if (enumerator.ObjectType.FullName == "AtlasManaged.ManagedPath") {
                            this._members.Add((ManagedGeometry)enumerator.Value);
                            Module1.PolygonAdd((atlas.Polygon*)this.m_pMember, (atlas.Path*)this._members[index].GetGeometry());
                            index++;
                        }
                    }
                    while (enumerator.MoveNext());
                }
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
        /// Fills _members and the native polygon from one node through CreateUnmanaged.
        /// </summary>
        public unsafe ManagedPolygon(XmlNode XmlNode)
        {
            bool completed = false;
            try {
                this._members = new List<ManagedGeometry>();
                this.m_pMember = (atlas.Geometry*)ManagedPolygon.CreateUnmanaged(XmlNode, this._members);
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
        /// Starts with an empty list and a null m_pMember; Load then appends members into this
        /// list.
        /// </summary>
        public unsafe ManagedPolygon()
        {
            bool completed = false;
            try {
                this.m_pMember = null;
                this._members = new List<ManagedGeometry>();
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
        /// Members are stored as Member0, Member1 and so on. The deserialization constructor
        /// ignores these names and picks members by type. With no members, only the base data is
        /// written.
        /// </summary>
        public override void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            base.GetObjectData(si, sc);
            int i = 0;
            if (i < this._members.Count)
            {
                do {
                    si.AddValue("Member" + i.ToString(), this._members[i]);
                    i++;
                }
                while (i < this._members.Count);
            }
        }
        public override XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Supports two layouts. Plain XML wraps the members in a Members element and names each
        /// one by its full type name, for example AtlasManaged.ManagedLine. The ACD layout
        /// (writeACD true) leaves out the wrapper and names each member by GetACDName, for example
        /// Line, which matches the child names CreateUnmanaged accepts.
        /// </summary>
        public override void WriteXml(XmlWriter writer, [MarshalAs(UnmanagedType.U1)] bool writeACD, CultureInfo writingCulture)
        {
            base.WriteXml(writer, writeACD, writingCulture);
            if (!writeACD)
            {
                writer.WriteStartElement("Members");
            }
            int i = 0;

            if (i < this._members.Count) {
                do {
                    string localName;
                    if (writeACD) {
                        localName = this._members[i].GetACDName();
                    }
                    else {
                        localName = this._members[i].GetType().ToString();
                    }
                    writer.WriteStartElement(localName);
                    // The flag is passed down, so members write in the same layout.
                    this._members[i].WriteXml(writer, writeACD, writingCulture);
                    writer.WriteEndElement();
                    i++;
                }
                while (i < this._members.Count);
            }
            if (!writeACD)
            {
                writer.WriteEndElement();
            }
        }
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }
        /// <summary>
        /// Setting replaces only the managed list; the native polygon keeps its members.
        /// </summary>
        public List<ManagedGeometry> Members
        {
            get
            {
                return this._members;
            }
            set
            {
                this._members = value;
            }
        }
        /// <summary>
        /// Appends to the existing _members, so entries already in the list stay there.
        /// </summary>
        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedPolygon.CreateUnmanaged(XmlNode, this._members);
        }
        public override void Save(XmlDocument doc)
        {
        }
        /// <summary>
        /// Child 1 is the GeomID. Every child from index 2 on must be a Line, Arc or Path element,
        /// and each is added to the native polygon in document order. When managedGeom is not null,
        /// a wrapper built from the same node is appended too; for a line, that wrapper constructs
        /// its own native line, separate from the one added to the polygon.
        /// </summary>
        public static unsafe atlas.Polygon* CreateUnmanaged(XmlNode xmlNode, List<ManagedGeometry> managedGeom)
        {
            int geomID = Int32.Parse(xmlNode.ChildNodes[1].InnerText);
            atlas.Polygon* pPolygon = null;
            try
            {
                atlas.Polygon* memory = (atlas.Polygon*)Module1.@new(152u);
                bool constructed = false;
                try {
                    if (memory != null) {
                        pPolygon = Module1.PolygonConstruct(memory);
                    }
                    else {
                        pPolygon = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                ((atlas.Geometry*)pPolygon)->GeomID = geomID;
                int count = xmlNode.ChildNodes.Count;
                for (int i = 2; i < count; i++)
                {
                    XmlNode child = xmlNode.ChildNodes[i];
                    if (child.Name.Equals("Line")) {
                        Module1.PolygonAdd(pPolygon, ManagedLine.CreateUnmanaged(child));
                        if (managedGeom != null) {
                            managedGeom.Add(new ManagedLine(child));
                        }
                    }
                    else {
                        if (child.Name.Equals("Arc")) {
                            Module1.PolygonAdd(pPolygon, ManagedArc.CreateUnmanaged(child));
                            if (managedGeom != null) {
                                managedGeom.Add(new ManagedArc(child));
                            }
                        }
                        else {
                            // Any other element name ends the load; the catch below turns it into
                            // an ApplicationException.
                            if (!child.Name.Equals("Path")) {
                                throw new Exception("unknown element on polygon load");
                            }
                            // A nested path gets a null list here, so only its native form is
                            // built; the ManagedPath wrapper is then constructed from the node
                            // separately.
                            Module1.PolygonAdd(pPolygon, ManagedPath.CreateUnmanaged(child, null));
                            if (managedGeom != null) {
                                managedGeom.Add(new ManagedPath(child));
                            }
                        }
                    }
                }
                return pPolygon;
            }
            catch (Exception innerException)
            {
                // Frees the partly built native polygon before wrapping the error. pPolygon starts
                // as null, so it is still null here if the failure came before construction
                // returned.
                ManagedGeometry.FreeNative((atlas.Geometry*)pPolygon);
                throw new ApplicationException(string.Format("Error loading ManagedPolygon GeomID = {0}", geomID), innerException);
            }
        }
        /// <summary>
        /// Throws instead of reading through a null m_pMember.
        /// </summary>
        public override int GetGeomID()
        {
            unsafe {
                if (this.m_pMember == null) {
                    throw new ApplicationException("null m_pMember on GetGeomID in polygon");
                }
                return this.m_pMember->GeomID;
            }
        }
        public override string GetACDName()
        {
            return "Polygon";
        }
        /// <summary>
        /// Appends each member's path with connect set to true, so consecutive segments join into
        /// one figure, then closes that figure. With no members the result is an empty path.
        /// </summary>
        public override GraphicsPath GetGraphicsPath()
        {
            int i = 0;
            GraphicsPath graphicsPath = new GraphicsPath();
            int count = this._members.Count;
            if (i < count)
            {
                do
                {
                    GraphicsPath memberPath = this._members[i].GetGraphicsPath();
                    graphicsPath.AddPath(memberPath, true);
                    // The member path has been copied into graphicsPath, so it is disposed at
                    // once.
                    memberPath.Dispose();
                    i++;
                }
                while (i < count);
            }
            graphicsPath.CloseFigure();
            return graphicsPath;
        }

        /// <summary>
        /// Flattens recursively. Leaves such as lines, circles and rectangles return themselves, so
        /// a polygon yields its leaf shapes in outline order.
        /// </summary>
        public override List<ManagedGeometry> GetSubGeometry()
        {
            int count = this._members.Count;
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            int i = 0;
            if (i < count)
            {
                do
                {
                    list.AddRange(this._members[i].GetSubGeometry());
                    i++;
                }
                while (i < count);
            }
            return list;
        }
        /// <summary>
        /// Reverses each member and then the list, so the outline runs backwards: members A (p to
        /// q) and B (q to r) become B (r to q) followed by A (q to p). Only _members is reordered
        /// here, not the members inside the native polygon.
        /// </summary>
        public override void Reverse()
        {
            int i = 0;
            if (i < this._members.Count)
            {
                do {
                    this._members[i].Reverse();
                    i++;
                }
                while (i < this._members.Count);
            }
            this._members.Reverse();
        }
        /// <summary>
        /// Explicit disposal also disposes the members through DestroyNative. The finalizer path
        /// touches only the native polygon; in both paths the base is disposed in a finally.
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
        /// Takes over a native polygon whose members are lines, such as RectToPolygon makes; each
        /// edge is wrapped in a ManagedLine that then owns it.
        /// </summary>
        public unsafe ManagedPolygon(atlas.Polygon* pPolygon)
        {
            bool completed = false;
            try {
                this._members = new List<ManagedGeometry>();
                // Each native member is cast to a line, so this constructor expects a polygon that
                // holds only lines.
                int count = Module1.PolygonGetCount(pPolygon);
                for (int i = 0; i < count; i++) {
                    this._members.Add(new ManagedLine((atlas.Line*)Module1.PolygonGetMember(pPolygon, i)));
                }
                this.m_pMember = (atlas.Geometry*)pPolygon;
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
        /// Members are disposed before the native polygon is deleted.
        /// </summary>
        private void DestroyNative()
        {
            ManagedGeometry.DisposeMembers(this._members);
            this.FinalizeNative();
        }
        private void FinalizeNative()
        {
            base.DeleteNative();
        }
    }
}
