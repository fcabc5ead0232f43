/*
 * Wraps a native line held in m_pMember and exposes its angle, a shared-edge flag and offsetting
 * through Module1 calls. Constructors build the native line from end points, serialized data or an
 * XML node, or adopt an existing pointer, using the same constructed and completed guards as the
 * other shapes. GetEnds is the one place that copies both end points out of native memory.
 * Serialization, XML writing and drawing all go through it together with EndNames, so the four
 * values keep one order everywhere. DoubleParse is a standalone text-to-double routine that does
 * not touch the native line.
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
    public partial class ManagedLine : ManagedGeometry
    {

        /// <summary>
        /// Returned straight from the native line; no value is cached.
        /// </summary>
        public double GetAngle()
        {
            unsafe
            {
                return Module1.LineGetAngle((atlas.Line*)this.m_pMember);
            }
        }

        /// <summary>
        /// The flag is the byte at offset 88 of the native line, and any nonzero value counts as
        /// true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFullyCommonLined()
        {
            unsafe
            {
                return *((byte*)this.m_pMember + 88) != 0;
            }
        }
        /// <summary>
        /// Only a true argument writes the flag, as 1. False leaves whatever value is already
        /// there, so this method cannot clear the flag.
        /// </summary>
        public unsafe void SetAsCommonLined([MarshalAs(UnmanagedType.U1)] bool bFullyCommonLined)
        {
            if (bFullyCommonLined)
            {
                *(sbyte*)((byte*)this.m_pMember + 88) = 1;
            }

        }
        /// <summary>
        /// Rebuilds the native line from serialized end points, then restores the GeomID at offset
        /// 72 after construction, since LineConstruct does not take the ID.
        /// </summary>
        public ManagedLine(SerializationInfo si, StreamingContext sc)
            : base(si, sc)
        {
            bool completed = false;

            try {
                double startX = si.GetDouble("StartX");
                double startY = si.GetDouble("StartY");
                double endX = si.GetDouble("EndX");
                double endY = si.GetDouble("EndY");
                unsafe
                {
                    // The allocation size comes from the native struct definition through sizeof.
                    atlas.Line* memory = (atlas.Line*)Module1.@new((uint)sizeof(atlas.Line));
                    bool constructed = false;
                    atlas.Line* pLine;
                    try {
                        if (memory != null) {
                            pLine = Module1.LineConstruct(memory, startX, startY, endX, endY);
                        }
                        else {
                            pLine = null;
                        }
                        constructed = true;
                    }
                    finally {
                        // LineConstruct threw before completing, so the raw block is freed here to avoid
                        // leaking it.
                        if (!constructed) {
                            Module1.delete(memory);
                        }
                    }
                    this.m_pMember = (atlas.Geometry*)pLine;
                    this.m_pMember->GeomID = si.GetInt32("GeomID");
                    completed = true;
                }
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Adopts the pointer as is, for example a member taken out of a native polygon by
        /// ManagedPolygon; nothing is copied or checked.
        /// </summary>
        public unsafe ManagedLine(atlas.Line* pLine)
        {
            bool completed = false;
            try {
                this.m_pMember = (atlas.Geometry*)pLine;
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Parses the node through CreateUnmanaged; any exception leaves completed false and
        /// disposes the base before it propagates.
        /// </summary>
        public unsafe ManagedLine(XmlNode XmlNode)
        {
            bool completed = false;
            try {
                this.m_pMember = (atlas.Geometry*)ManagedLine.CreateUnmanaged(XmlNode);
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// Builds a new native line from the two end points, with the same allocation guards as the
        /// serialization constructor.
        /// </summary>
        public unsafe ManagedLine(double startX, double startY, double endX, double endY)
        {
            bool completed = false;
            try {
                atlas.Line* memory = (atlas.Line*)Module1.@new((uint)sizeof(atlas.Line));
                bool constructed = false;
                atlas.Line* pLine;
                try {
                    if (memory != null) {
                        pLine = Module1.LineConstruct(memory, startX, startY, endX, endY);
                    }
                    else
                    {
                        pLine = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                this.m_pMember = (atlas.Geometry*)pLine;
                completed = true;
            }
            finally {
                if (!completed) {
                    base.Dispose(true);
                }
            }
        }
        /// <summary>
        /// m_pMember stays null until Load sets it.
        /// </summary>
        public unsafe ManagedLine()
        {
            bool completed = false;

            try {
                this.m_pMember = null;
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
        /// Parses text of the form [-]int[.digits][Eexp] by hand: the integer part with
        /// Int32.Parse, the fraction digit by digit, then the exponent by repeated multiplication.
        /// For example, "1.25E2" gives 1 + 0.2 + 0.05 = 1.25, and two multiplications by 10 then
        /// give 125.
        /// </summary>
        public double DoubleParse(string str)
        {
            string fraction = "";
            // Found before the exponent is cut off. Since the point lies before the E, this index
            // is still valid for the shortened string.
            int pointIndex = str.IndexOf(".");
            int exponent = 0;
            // Only an uppercase E starts an exponent.
            int exponentIndex = str.IndexOf("E");

            if (exponentIndex != -1)
            {
                string exponentText = str.Substring(exponentIndex + 1);
                str = str.Substring(0, exponentIndex);
                exponent = System.Int32.Parse(exponentText);
            }
            string integerPart;
            if (pointIndex > -1)
            {
                integerPart = str.Substring(0, pointIndex);
                fraction = str.Substring(pointIndex + 1);
            }
            else
            {
                integerPart = str;
            }
            // An empty integer part, as in ".5", makes Int32.Parse throw, as does an integer part
            // outside the Int32 range.
            double result = System.Int32.Parse(integerPart);
            // The sign comes from the text, not from result, so "-0.5" works: Int32.Parse gives 0,
            // sign is -1 and the fraction then adds -0.5.
            double sign = integerPart.StartsWith("-", StringComparison.Ordinal) ? -1.0 : 1.0;
            double placeValue = 0.1;
            int length = fraction.Length;
            for (int i = 0; i < length; i++)
            {
                string digit = fraction.Substring(i, 1);
                // A zero digit adds nothing but still moves placeValue on to the next decimal
                // place.
                if (digit != "0")
                {
                    result += sign * System.Int32.Parse(digit) * placeValue;
                }
                placeValue *= 0.1;
            }
           
            // Scaling takes one step per power of ten, so an exponent of -3 means three
            // multiplications by 0.1. An exponent of 0 leaves result unchanged.
            if (exponent < 0)
            {
                exponent = -exponent;
                for (int j = 0; j < exponent; j++)
                {
                    result *= 0.1;
                }
            }
            else
            {
                if (exponent > 0)
                {
                    for (int k = 0; k < exponent; k++)
                    {
                        result *= 10;
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Plain XML form, with writeACD false.
        /// </summary>
        public override void WriteXml(XmlWriter writer, CultureInfo writingCulture)
        {
            this.WriteXml(writer, false, writingCulture);
        }

        public override unsafe void Load(XmlNode XmlNode)
        {
            this.m_pMember = (atlas.Geometry*)ManagedLine.CreateUnmanaged(XmlNode);
        }
        public override void Save(XmlDocument doc)
        {
        }
        /// <summary>
        /// Children 2 to 5 hold start X, start Y, end X and end Y, parsed with the current culture.
        /// Child 1 is the GeomID, parsed outside the try, so only later failures are wrapped with
        /// the ID in the message.
        /// </summary>
        public static unsafe atlas.Line* CreateUnmanaged(XmlNode xmlNode)
        {
            int geomID = Int32.Parse(xmlNode.ChildNodes[1].InnerText);
            try
            {
                double startX = Double.Parse(xmlNode.ChildNodes[2].InnerText);
                double startY = Double.Parse(xmlNode.ChildNodes[3].InnerText);
                double endX = Double.Parse(xmlNode.ChildNodes[4].InnerText);
                double endY = Double.Parse(xmlNode.ChildNodes[5].InnerText);
                atlas.Line* memory = (atlas.Line*)Module1.@new((uint)sizeof(atlas.Line));
                bool constructed = false;
                atlas.Line* pLine;
                try {
                    if (memory != null) {
                        pLine = Module1.LineConstruct(memory, startX, startY, endX, endY);
                    }
                    else {
                        pLine = null;
                    }
                    constructed = true;
                }
                finally {
                    if (!constructed) {
                        Module1.delete(memory);
                    }
                }
                // LineConstruct takes no ID, so it is written into the constructed line
                // afterwards.
                pLine->GeomID = geomID;
                return pLine;
            }
            catch (Exception innerException)
            {
                throw new ApplicationException(string.Format("Error loading ManagedLine GeomID = {0}", geomID), innerException);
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
                    throw new ApplicationException("null m_pMember on GetGeomID in line");
                }
                return this.m_pMember->GeomID;
            }
        }
        public override string GetACDName()
        {
            return "Line";
        }

        public void OffsetLineAlongOwnInfinite(double distance)
        {
            unsafe
            {
                Module1.LineOffsetAlongOwnInfinite((atlas.Line*)this.m_pMember, distance);
            }
        }
        

        /// <summary>
        /// A line is a leaf, so it is its own only sub-geometry.
        /// </summary>
        public override List<ManagedGeometry> GetSubGeometry()
        {
            List<ManagedGeometry> list = new List<ManagedGeometry>();
            list.Add(this);
            return list;
        }
        /// <summary>
        /// Explicit disposal (true) runs DestroyNative; the finalizer (false) runs only
        /// FinalizeNative. Either way the base is disposed in a finally.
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
        private void DestroyNative()
        {
            this.FinalizeNative();
        }
        private void FinalizeNative()
        {
            base.DeleteNative();
        }
        /// <summary>
        /// Entry i names value i of GetEnds. AddValues and WriteValues receive both arrays in this
        /// order, and the serialization constructor reads the same names.
        /// </summary>
        internal static readonly string[] EndNames = { "StartX", "StartY", "EndX", "EndY" };
        /// <summary>
        /// The native line's start X, start Y, end X and end Y, in the order the XML and the
        /// serialized data hold them.
        /// </summary>
        internal static unsafe double[] GetEnds(atlas.Line* pLine)
        {
            // The points are copied into locals on the stack, and the X and Y inside each are read
            // at offsets 8 and 16, as ManagedCircle does for its centre.
            atlas.Point start;
            atlas.Point end;
            Module1.LineGetStartPoint(pLine, &start);
            Module1.LineGetEndPoint(pLine, &end);
            return new double[] { *(double*)((byte*)&start + 8), *(double*)((byte*)&start + 16),
                *(double*)((byte*)&end + 8), *(double*)((byte*)&end + 16) };
        }
        /// <summary>
        /// Base data goes first, then the four end values under EndNames.
        /// </summary>
        public unsafe override void GetObjectData(SerializationInfo si, StreamingContext sc)
        {
            base.GetObjectData(si, sc);
            ManagedGeometry.AddValues(si, ManagedLine.EndNames, ManagedLine.GetEnds((atlas.Line*)this.m_pMember));
        }
        /// <summary>
        /// StartX, StartY, EndX, EndY: the order CreateUnmanaged reads them.
        /// </summary>
        public unsafe override void WriteXml(XmlWriter writer, [MarshalAs(UnmanagedType.U1)] bool writeACD, CultureInfo writingCulture)
        {
            base.WriteXml(writer, writeACD, writingCulture);
            ManagedGeometry.WriteValues(writer, ManagedLine.EndNames, ManagedLine.GetEnds((atlas.Line*)this.m_pMember), writingCulture);
        }
        public unsafe override GraphicsPath GetGraphicsPath()
        {
            // The end points are narrowed to float for GDI+; for example, start (0, 0) and end (3,
            // 4) add one segment between those points.
            double[] ends = ManagedLine.GetEnds((atlas.Line*)this.m_pMember);
            GraphicsPath graphicsPath = new GraphicsPath();
            graphicsPath.AddLine((float)ends[0], (float)ends[1], (float)ends[2], (float)ends[3]);
            return graphicsPath;
        }
        /// <summary>
        /// Swaps the ends, so the line runs the other way.
        /// </summary>
        public unsafe override void Reverse()
        {
            // Both points are copied before either is set. Writing the start first without these
            // copies would lose the old start before it could become the new end.
            atlas.Point start;
            atlas.Point end;
            Module1.LineGetStartPoint((atlas.Line*)this.m_pMember, &start);
            Module1.LineGetEndPoint((atlas.Line*)this.m_pMember, &end);
            Module1.LineSetStartPoint((atlas.Line*)this.m_pMember, &end);
            Module1.LineSetEndPoint((atlas.Line*)this.m_pMember, &start);
        }
    }
}
