using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Schema;

using UnitsHelper;
using Point = UnitsHelper.Point;

namespace AtlasManaged
{
	[Serializable]
	public unsafe partial class ManagedText : ManagedGeometry
	{
		private List<string> m_TextLines;
		private System.Drawing.FontFamily m_Font;
		private double m_TextHeight;
		private double m_LineSpacingFactor;
		private int m_LongestLine;
		private bool m_bDrawLine;
		private int m_LegacyDxfTextHelperID; // for backwards compatibility
		private bool m_bMirrored;
		private Point m_AlignmentPoint1;
		private Point m_AlignmentPoint2;
		private ManagedDxfText m_DxfText; // The associated original loaded text
		private ISymbol m_Symbol;

		public List<string> TextLines { get { return m_TextLines; } }
		public ISymbol Symbol { get { return m_Symbol; } set { m_Symbol = value; } }
		[Obsolete( "Do not use, only for legacy loading" )]
		public int DxfTextHelperID { get { return m_LegacyDxfTextHelperID; } set { m_LegacyDxfTextHelperID = value; } }
		public double TextHeight { get { return m_TextHeight; } }
		/// <summary>
		/// Returns the length in characters of the longest string of text in the label
		/// I.e. if the label has 3 lines then this return the number of characters in the longest line
		/// </summary>
		public int LongestLine { get { return m_LongestLine; } }

		/// <summary>
		/// Set the text for this label
		/// </summary>
		public string Label
		{
			set
			{
				// The list is rebuilt from scratch on every set, so earlier lines never survive a
				// new label; a null value throws at the first IndexOf.
				m_TextLines.Clear();
				string s, d = value;

				m_LongestLine = 0;

				// Each pass takes the text up to the next Environment.NewLine; the loop ends after
				// the pass that finds none and takes the remainder.
				int nIndex;
				do
				{
					nIndex = d.IndexOf( Environment.NewLine );

					if( nIndex == -1 )
					{
						// None left
						s = d; // Take it all
					}
					else
					{
						s = d.Substring( 0, nIndex );
						d = d.Remove( 0, nIndex + Environment.NewLine.Length ); // Remove text and newline
					}

					// Empty segments are skipped, so "A", NewLine, NewLine, "BC" gives two lines, "A" and "BC",
					// and LongestLine becomes 2.
					if( s != String.Empty )
					{
						m_TextLines.Add( s );
						if( s.Length > m_LongestLine )
						{
							m_LongestLine = s.Length;
						}
					}
				}
				while( nIndex > -1 );
			}
		}

		public bool DrawLine { [param: MarshalAs( UnmanagedType.U1 )] set { m_bDrawLine = value; } }
		public bool IsMirrored { [return: MarshalAs( UnmanagedType.U1 )] get { return m_bMirrored; } }
		public ManagedDxfText DxfText { get { return m_DxfText; } set { m_DxfText = value; } }

		/// <summary>
		/// Get the 1st alignment point X
		/// </summary>
		public double GetAlignmentPoint1X()
		{
			return m_AlignmentPoint1.X;
		}

		/// <summary>
		/// Get the 1st alignment point Y
		/// </summary>
		public double GetAlignmentPoint1Y()
		{
			return m_AlignmentPoint1.Y;
		}

		/// <summary>
		/// Get the 2nd alignment point X
		/// </summary>
		public double GetAlignmentPoint2X()
		{
			return m_AlignmentPoint2.X;
		}

		/// <summary>
		/// Get the 2nd alignment point Y
		/// </summary>
		public double GetAlignmentPoint2Y()
		{
			return m_AlignmentPoint2.Y;
		}

		/// <summary>
		/// Returns the angle of the underlying line
		/// </summary>
        public double GetAngle()
        {
            // Casts m_pMember to a line without a null check; an instance made by the
            // parameterless constructor and never loaded has no native object here.
            return Module1.LineGetAngle( (atlas.Line*)m_pMember );
        }

		#region Construction Methods

		public ManagedText( SerializationInfo si, StreamingContext sc )
			: base( si, sc )
		{

			try
			{
				double dStartX = si.GetDouble( "StartX" );
				double dStartY = si.GetDouble( "StartY" );
				double dEndX = si.GetDouble( "EndX" );
				double dEndY = si.GetDouble( "EndY" );
				m_TextLines = new List<string>();


				// The native line is allocated and constructed before m_pMember is set, so a
				// failure in either LineConstruct frees it in the finally rather than leaving it
				// owned by this object.
				atlas.Line* pLine = (atlas.Line*)Module1.@new( (uint)sizeof( atlas.Line ) );
				bool bConstructed = false;
				try
				{
					if( pLine != null )
					{
						Module1.LineConstruct( pLine );
						Module1.LineConstruct( pLine, dStartX, dStartY, dEndX, dEndY );
					}
					// Also set when the allocation returned null, so a null pointer goes on to
					// m_pMember and the GeomID write below dereferences it.
					bConstructed = true;
				}
				finally
				{
					if( !bConstructed )
					{
						Module1.delete( pLine );
					}
				}

				m_pMember = (atlas.Geometry*)pLine;
				// GeomID is read after the native object is assigned, so a missing entry throws
				// into the catch, which hands disposal of the native object to the base class.
				m_pMember->GeomID = si.GetInt32( "GeomID" );
				Filled = true;
				Colour = Color.DarkGray;
				LineColour = Color.Gray;

				m_bDrawLine = true;

				m_DxfText = null;
				// The alignment points are cleared even though the serialized data carries start
				// and end coordinates; only the native line keeps them.
				m_AlignmentPoint1 = null;
				m_AlignmentPoint2 = null;
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Constructor used by the unmanaged code only.
		/// </summary>
		/// <param name="pLine"></param>
		/// <param name="text"></param>
		public ManagedText( string text, atlas.Line* pLine )
		{
			try
			{
				// The native line is taken over as given.
				m_pMember = (atlas.Geometry*)pLine;
				m_TextLines = new List<string>();
				Label = text;
				Filled = true;
				Colour = Color.DarkGray;
				LineColour = Color.Gray;

				m_bDrawLine = true;
				m_bMirrored = false;

				m_DxfText = null;
				m_AlignmentPoint1 = null;
				m_AlignmentPoint2 = null;
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}
		}

		/// <summary>
		/// Sets up a new label: the fields the other constructors set, its lines, font, height and
		/// spacing, alignment point 1 at the start, and its native line from the start along the
		/// angle (radians), as long as its longest line at one text height a character.
		/// </summary>
		private void Init( string text, FontFamily font, double textHeight, double lineSpacingFactor, double startX, double startY,
			double angle, bool bMText )
		{
			Filled = true;
			Colour = Color.DarkGray;
			LineColour = Color.Gray;
			m_bDrawLine = true;
			m_bMirrored = false;
			m_DxfText = null;
			m_Symbol = null;

			m_TextLines = new List<string>();
			Label = text;
			m_Font = font;
			m_TextHeight = textHeight;
			m_LineSpacingFactor = lineSpacingFactor;
			m_AlignmentPoint1 = new Point( startX, startY );

			atlas.Line* pLine = (atlas.Line*)Module1.@new( (uint)sizeof( atlas.Line ) );
			Module1.LineConstruct( pLine, startX, startY, startX + m_LongestLine * textHeight, startY );
			Module1.LineSetAngle( pLine, angle );
			m_pMember = (atlas.Geometry*)pLine;
		}

		/// <summary>
		/// Constructor used by the managed side to load from XML
		/// </summary>
		/// <param name="XmlNode"></param>
		public ManagedText( XmlNode XmlNode )
		{
			try
			{
				m_pMember = (atlas.Geometry*)CreateUnmanaged( XmlNode );
				m_TextLines = new List<string>();
				Filled = true;
				Colour = Color.DarkGray;
				LineColour = Color.Gray;
				m_bDrawLine = true;
				m_bMirrored = false;
				m_DxfText = null;
				m_AlignmentPoint1 = null;
				m_AlignmentPoint2 = null;
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}
		}

		public ManagedText( string text, FontFamily font, double textHeight, double lineSpacingFactor, double startX, double startY,
			double alignmentPoint2X, double alignmentPoint2Y, double angle, [MarshalAs( UnmanagedType.U1 )] bool bMText )
		{
			try
			{
				// Do initialisations
				Init( text, font, textHeight, lineSpacingFactor, startX, startY, angle, bMText );

				// Overrides whatever second alignment point Init set, unlike the constructor
				// below, which collapses it onto the start point.
				m_AlignmentPoint2 = new Point( alignmentPoint2X, alignmentPoint2Y );
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}

		}

		public ManagedText( string text, FontFamily font, double textHeight, double lineSpacingFactor, double startX, double startY,
			double angle, [MarshalAs( UnmanagedType.U1 )] bool bMText )
		{
			try
			{
				// Do initialisations
				Init( text, font, textHeight, lineSpacingFactor, startX, startY, angle, bMText );

				// Simple text is collapsed
				m_AlignmentPoint2 = new Point( startX, startY );
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}

		}

		/// <summary>
		/// Keeps m_pMember null until Load supplies a native object; GetGeomID throws in the
		/// meantime.
		/// </summary>
		public ManagedText() // A parameterless constructor only for XML
		{
			try
			{
				m_pMember = null;
				m_TextLines = new List<string>();
				m_Font = null;
				m_TextHeight = 0;
				m_LineSpacingFactor = 0;
				Filled = true;
				Colour = Color.DarkGray;
				LineColour = Color.Gray;
				m_LongestLine = 0;

				m_bDrawLine = true;
				m_bMirrored = false;

				m_DxfText = null;
				m_AlignmentPoint1 = null;
				m_AlignmentPoint2 = null;
				m_Symbol = null;
			}
			catch( Exception )
			{
				base.Dispose( true );
				throw;
			}
		}
		#endregion

		#region Saving and Loading XML
		public override XmlSchema GetSchema()
		{
			return null;
		}

		public override void WriteXml( XmlWriter writer, System.Globalization.CultureInfo writingCulture )
		{
			WriteXml( writer, false, writingCulture );
		}

		public override void WriteXml( XmlWriter writer, [MarshalAs( UnmanagedType.U1 )] bool writeACD, System.Globalization.CultureInfo writingCulture )
		{
			base.WriteXml( writer, writeACD, writingCulture );
			WriteValues( writer, ManagedLine.EndNames, ManagedLine.GetEnds( (atlas.Line*)m_pMember ), writingCulture );
		}

		public override void GetObjectData( SerializationInfo si, StreamingContext sc )
		{
			base.GetObjectData( si, sc );
			AddValues( si, ManagedLine.EndNames, ManagedLine.GetEnds( (atlas.Line*)m_pMember ) );
		}

		public override void Load( XmlNode XmlNode )
		{
			// Replaces m_pMember without releasing any native object it held before.
			m_pMember = (atlas.Geometry*)CreateUnmanaged( XmlNode );
		}

		public override void Save( XmlDocument doc )
		{
		}

		/// <summary>
		/// Create the unmanaged atlas::Line object
		/// </summary>
		/// <param name="xmlNode"></param>
		public static atlas.Line* CreateUnmanaged( XmlNode xmlNode )
		{
			// The children are read by position, not by name: 1 is GeomID, 2 to 5 are start X,
			// start Y, end X, end Y; reordering the XML breaks loading.
			int geomID = int.Parse( xmlNode.ChildNodes[1].InnerText ); // Use Child1 to be safe here

			try
			{
				double startX, startY, endX, endY;
				// double.Parse uses the current culture, so a file written with a different
				// decimal separator fails or misreads here.
				startX = double.Parse( xmlNode.ChildNodes[2].InnerText );
				startY = double.Parse( xmlNode.ChildNodes[3].InnerText );
				endX = double.Parse( xmlNode.ChildNodes[4].InnerText );
				endY = double.Parse( xmlNode.ChildNodes[5].InnerText );

				atlas.Line* pLine = (atlas.Line*)Module1.@new( (uint)sizeof( atlas.Line ) );
				bool bConstructed = false;
				try
				{
					if( pLine != null )
					{
						Module1.LineConstruct( pLine );
						Module1.LineConstruct( pLine, startX, startY, endX, endY );
					}
					bConstructed = true;
				}
				finally
				{
					if( !bConstructed )
					{
						Module1.delete( pLine );
					}
				}

				// Set after the construction block, so a null allocation surfaces here as a fault
				// rather than inside the guarded block.
				pLine->GeomID = geomID;
				return pLine;
			}
			catch( Exception ex )
			{
				// Wraps every failure with the GeomID parsed before the try, which is why that
				// parse sits outside it.
				throw new ApplicationException( String.Format( "Error loading ManagedLine GeomID = {0}", geomID ), ex );
			}
		}

		#endregion

		public override int GetGeomID()
		{
			if( m_pMember != null )
			{
				return m_pMember->GeomID;
			}
			throw new ApplicationException( "null m_pMember on GetGeomID in line" );
		}

		public override string GetACDName()
		{
			return "Text";
		}

		public override void ApplyOverUnderCuts( double amount )
		{
		}

		public override List<ManagedGeometry> GetSubGeometry()
		{
			List<ManagedGeometry> geomList = new List<ManagedGeometry>();
			// Text has no parts, so the only sub-geometry is the object itself.
			geomList.Add( this );
			return geomList;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose( [MarshalAs( UnmanagedType.U1 )] bool bDisposing )
		{
			// The managed path runs only on explicit disposal; the base is called in a finally on
			// both paths so its cleanup still runs when ours throws.
			if( bDisposing )
			{
				try
				{
					DisposeManagedResources();
				}
				finally
				{
					base.Dispose( true );
				}
			}
			else
			{
				try
				{
					DisposeUnmanagedResources();
				}
				finally
				{
					base.Dispose( false );
				}
			}
		}

		/// <summary>
		/// When it has a font, its text lines in that font at its height, each next line one line
		/// spacing (height times spacing factor) further, from the start of its native line and
		/// turned about it by its angle; then its line when DrawLine is set. A text without a font
		/// (from XML, serialized data or a native line) draws its line alone.
		/// </summary>
		public override GraphicsPath GetGraphicsPath()
		{
			GraphicsPath path = new GraphicsPath();
			double[] ends = ManagedLine.GetEnds( (atlas.Line*)m_pMember );
			PointF origin = new PointF( (float)ends[0], (float)ends[1] );
			if( m_Font != null )
			{
				double lineSpacing = m_TextHeight * m_LineSpacingFactor;
				for( int i = 0; i < m_TextLines.Count; i++ )
				{
					path.AddString( m_TextLines[i], m_Font, (int)FontStyle.Regular, (float)m_TextHeight,
						new PointF( origin.X, (float)( origin.Y + i * lineSpacing ) ), StringFormat.GenericTypographic );
				}
				using( Matrix turn = new Matrix() )
				{
					turn.RotateAt( (float)( GetAngle() * 180 / Math.PI ), origin );
					path.Transform( turn );
				}
			}
			if( m_bDrawLine )
			{
				path.StartFigure();
				path.AddLine( (float)ends[0], (float)ends[1], (float)ends[2], (float)ends[3] );
			}
			return path;
		}

		private void DisposeManagedResources()
		{
			DisposeUnmanagedResources();
		}

		private void DisposeUnmanagedResources()
		{
			DeleteNative();
		}
	}

}
