/*
 * Lays out and paints one string inside a node. The string is measured with a shared Graphics and
 * cached in textSize, and the preferred and minimum sizes derive from that cache. Painting aligns
 * the string within the current width and shortens it with an ellipsis when it does not fit. Text
 * and style changes re-measure through styleChanged and flag a bounds change only when the
 * measured size differs. Font and colour come from the style unless an explicit font is set or a
 * specified colour is enabled.
 */
using System;

using System.Drawing;
using System.Windows.Forms;


namespace Elrevia.Together.DrawingSurface.Shapes.Node
{
	public class TextShape: NodeShape, ITextShape
	{
        /// <directed>True</directed>
        /// <label>supportGraphics</label>
        /// <supplierCardinality>1</supplierCardinality>
        /// <clientCardinality>0..*</clientCardinality>
        protected static Graphics cGraphics = new Control().CreateGraphics();
        
        /// <summary>left text alignment</summary>
        public static int LEFT_ALIGNMENT = 0;
        
        /// <summary>center text alignment</summary>
        public static int CENTER_ALIGNMENT = 1;
        
        /// <summary>right text alignment</summary>
        public static int RIGHT_ALIGNMENT = 2;

        /// <summary>Short name of the element.</summary>
		private String myText;
		
		/// <summary>Text shift from the left side.</summary>
		private int myTextShift = 0;
		
		/// <summary>Alignment of the element text.</summary>
		private int textAlignment = LEFT_ALIGNMENT;
		
		/// <summary>Color of standalone text beside icons.</summary>
		private Color myTextColor;
		
		/// <summary>Size of label.</summary>
		/// <directed>True</directed>
		private Size textSize = Size.Empty;

		/// <summary>
		/// Explicit font for painting. When it is null, TextFont falls back to the style's font,
		/// and calcSize always measures with the style's font.
		/// </summary>
		private Font textFont;
		
		/// <summary>True if need to layout text with specified color.</summary>
		/// <directed>True</directed>
		private bool useSpecColor = false;
		
		/// <summary>True to use the preferred width as minimum.</summary>
		private bool prefA = false;
		
		/// <summary>True to use the preferred height as minimum.</summary>
		private bool prefB = false;
		
		/// <summary>Field for isHorisontal</summary>
		private bool isHorizontal = true;

		public TextShape()
		{
			this.Style = StyleFactory.Instance.createInnerNodeStyle();
		}

		public virtual String Text
		{
			get
			{
				return myText;
			}
			set
			{
				if(myText != value)
				{
					if(value != null)
					{
						// Reuses the interned instance when one exists, so equal strings on many
						// shapes can share one object; otherwise the given string is kept.
						string tmp = String.IsInterned(value);
						if (tmp == null)
							myText = value;
						else
							myText = tmp;
					}
					else
					{
						myText = null;
					}
					// willChange runs before styleChanged, which re-measures the text and marks
					// bounds changed only when the size differs.
					willChange();
					styleChanged();
				}
			}
		}
		
		public int Alignment
		{
			get
			{
				return textAlignment;
			}
			set
			{
				textAlignment = value;
			}
		}
		
		public int TextShift
		{
			get
			{
				return myTextShift;
			}
			set 
			{
				if(myTextShift != value)
				{
					myTextShift = value;
					// The shift is part of the measured width, so changing it changes the bounds.
					changed(EventCategory.BOUNDS);
				}
			}
		}

		//
		//	if header height is smaller than preferred height of collapsed/not empty node shape,
		//		make it bigger
		//
		
		public bool UsePreferredHeightAsMinimum
		{
			get
			{
				return this.prefB;
			}
			set
			{
				this.prefB = value;
			}
		}
	
		//
		//	if shape width is smaller than preferred width of collapsed/not empty node shape,
		//		make it bigger
		//
		
		public bool UsePreferredWidthAsMinimum
		{
			get
			{
				return this.prefA;
			}
			set 
			{
				this.prefA = value;
			}
		}	
		
		public bool IsHorizontal
		{
			get
			{
				return isHorizontal;
			}
			set
			{
				isHorizontal = value; 
			}
		}
		
		public override Size getMinimumSize(Size size)
		{
			Size minSize = base.getMinimumSize(size);
			// Raises each enabled dimension of the base minimum to the preferred one, e.g. a base
			// of 0×0 with a preferred size of 53×15 and both flags on gives 53×15.
			if(this.UsePreferredHeightAsMinimum || this.UsePreferredWidthAsMinimum)
			{
				Size prefSize = this.getOptimizedPreferredSize(size);
				if(this.UsePreferredHeightAsMinimum && minSize.Height < prefSize.Height)
				{
					minSize.Height = prefSize.Height;
				}
				if(this.UsePreferredWidthAsMinimum && minSize.Width < prefSize.Width)
				{
					minSize.Width = prefSize.Width;
				}
			}
			return minSize;
		}
		
		protected override Size getOptimizedPreferredSize(Size size)
		{
			// Refreshes the cache first, so the returned size reflects the current text and font.
			cacheSize(size.Width);
			// Vertical text swaps width and height.
			Size s = isHorizontal ? new Size(textSize.Width, textSize.Height) : new Size(textSize.Height,textSize.Width);
			return s;
		}

        protected override void putBackground(ILayerSet ls, IDrawingGraphics g, int parentLayer) 
		{
			ls.put(new Paint(paintBackground), getPaintLayer(parentLayer));
			
			// Null or empty text registers no text paint.
			if (myText != null && myText.Length>0) {
				ls.put(new Paint(paintText), getPaintLayer(parentLayer));
			}			
		}

        protected virtual void paintText(IDrawingGraphics g) 
		{
			int x = 0, xAlignShift = 0;
			int y = 0;
			
			// Centres the text vertically; the offset is negative when the shape is shorter than
			// the text.
			y = (Size.Height - textSize.Height)/2;
			
			// Example with width 100, shift 10 and text width 50: centre alignment gives
			// (100-10-50)/2 = 20, then 30 after adding the shift; right alignment gives 40, then
			// 50.
			if (textAlignment == CENTER_ALIGNMENT) 
			{
				xAlignShift = (Size.Width - TextShift - textSize.Width) / 2;
			} 
			else if (textAlignment == RIGHT_ALIGNMENT) 
			{
				xAlignShift = Size.Width - TextShift - textSize.Width;
			}
			// A negative offset, meaning the text is wider than the space, falls back to the shift
			// alone, which is left alignment.
			if (xAlignShift < 0) 
			{
				xAlignShift = TextShift;
			} 
			else 
			{
				xAlignShift += TextShift;
			}
			// Space left for the text after the offset; the string is shortened to fit it.
			int nWidth = Size.Width - xAlignShift;
	
			Color myNewColor = TextColor;
			Font font = TextFont;
			// Measured with the shared Graphics, because correctLongText takes a System.Drawing
			// Graphics rather than g.
			String text = correctLongText(myText, cGraphics, nWidth, font);
			
			g.DrawString(text, font, new SolidBrush(myNewColor), Location.X + xAlignShift, Location.Y+y);
		}

        /// <summary>
        /// Method for correcting long text.
        /// <PARAM name="myText">Text</PARAM>
        /// <PARAM name="g">Graphics</PARAM>
        /// <PARAM name="width">Width</PARAM>
        /// <PARAM name="font">Font</PARAM>
        /// </summary>
		protected String correctLongText(String myText, Graphics g, int width, Font font)
		{
			SizeF sz =  g.MeasureString(myText, font);
			// Text that fits is returned unchanged.
			if(sz.Width <= width) 
			{
				return myText;
			}
				
				
			String x = myText;
			Boolean redlr = false;
			Size sz4 = (g.MeasureString(".",font)).ToSize();						
			// Reserves the measured width of one dot plus one pixel; e.g. a width of 60 with a
			// 4-pixel dot leaves 55 for the kept text.
			int lenpoint = sz4.Width + 1;
			int lenx = width - lenpoint;
			// Drops one trailing character at a time and re-measures after each, stopping at one
			// character even if that still overflows.
			while(x.Length>1 && (g.MeasureString(x,font)).Width > lenx) 
			{
				x = x.Substring(0, x.Length-1);
				redlr = true;
			}
			// If nothing was trimmed, no ellipsis is added.
			if(!redlr) 
			{
				return x;
			} else 
			{
				return x + "...";
			}
		}
		
		public virtual Font TextFont
		{
			set
			{
				textFont = value;
			}
			get
			{
				if (textFont != null) return textFont; else return this.Style.Font;
			}
		}
		
		public virtual Color TextColor
		{
			set
			{
				myTextColor = value;
			}
			get
			{	
				// The stored colour is used only while UseSpecifiedTextColor is on; otherwise the
				// style's foreground colour is used, with opacity applied.
				if(UseSpecifiedTextColor) 
				{
					return myTextColor;
				}
				return this.Style.ForegroundColor;
			}
		}

		public bool UseSpecifiedTextColor
		{
			get
			{
				return this.useSpecColor;
			}
			set
			{
				this.useSpecColor = value;
			}
		}
		
		protected override void styleChanged() 
		{
			// Compares a fresh measurement with the cached size without storing it, and flags
			// BOUNDS only when they differ.
			if(!calcSize().Equals(this.TextSize)) 
			{
				updateEventCategory(EventCategory.BOUNDS);
			}
			base.styleChanged();
		}

		protected virtual bool cacheSize(int width)
		{
			Size sz = calcSize();
			// Returns true when the measurement is unchanged and stores the new size either way.
			bool isequals = sz.Equals(this.TextSize);
			this.TextSize = sz;
			return isequals;
		}
		
		/// <summary>
		/// Calculates Size of Text
		/// </summary>
		/// <seealso cref="Elrevia.Together.DrawingSurface.Shapes.Node.TextShape#cacheSize(int)"/>
		private Size calcSize()  
		{
			Size tSize = Size.Empty;
			// Null or empty text measures as Size.Empty.
			if (myText != null && myText.Length > 0)	{
				Font tFont = null;
				// Exceptions from reading the style's font are swallowed, which leaves the size
				// empty.
				try	{
					if (this.Style != null) {
						tFont = this.Style.Font;
					}
				} catch (Exception) {}
				if (tFont != null) {
					tSize = (cGraphics.MeasureString(myText, tFont)).ToSize();
					// Adds one pixel to a non-zero width, then the text shift, e.g. a measured
					// 42×15 with shift 10 gives 53×15.
					if (tSize.Width > 0) {
						tSize.Width = tSize.Width + 1;
					}
					tSize.Width = tSize.Width + this.TextShift;
				}
			}
			
			return tSize;
		}

		protected Size TextSize
		{
			get
			{
				return textSize;
			}
			set
			{
				textSize = value;
			}
		}
	}
}
