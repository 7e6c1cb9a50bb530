/*
 * Stores a shape's visual settings behind two abstract hooks: every public property reads through
 * getStyleProperty and writes through setStyleProperty under a ShapeStyleProperties key, so
 * subclasses decide where values live and which defaults apply. Colour getters pass the stored
 * colour through getColorWithOpacity, which scales its alpha by Opacity. The Font is cached and
 * rebuilt lazily from the drawing object pool when font-related setters raise myFontChanged.
 * FontSizeDiffPX raises it on every write, and the other font setters raise it when IsChanged
 * reports a difference. IsChanged compares against the lazily created CurrentState table, and
 * fireStyleChanged invokes the listeners registered on StyleChanged.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Elrevia.Together.DrawingSurface.Util;


namespace Elrevia.Together.DrawingSurface
{
    /// <summary>
    /// Abstract style for <code>IShape</code>. Forwards basic calls to target platform's 
    /// drawing objects.
    /// </summary>
	public abstract class ShapeStyle 
	{
        /// <summary>True if the font must be recreated.</summary>
        protected bool myFontChanged = true;
        /// <summary>Fot custom fonts.</summary>
        protected Font myFont;

        /// <directed>True</directed>
        /// <label>registered</label>
        /// <supplierCardinality>1</supplierCardinality>
        /// <clientCardinality>0..*</clientCardinality>
        private StyleChangedHandler styleChanged;

        #region root styles
        /// <summary>root style</summary>
        protected Hashtable myCurrentState;
        #endregion

        #region properties
        /// <summary>
        /// <code>true</code> if changed computed style is locked from changes.
        /// </summary>
        protected bool ChangedLocked
        {
            get
            {
                return changedLocked;
            }
            set
            {
                changedLocked = value;
            }
        }
        private bool changedLocked;
        #endregion
        
        #region abstracts
        /// <summary>
        /// Returns the stored value for a ShapeStyleProperties key. Most getters here unbox the
        /// result directly, so for those keys the implementation must return a value of the exact
        /// type (Color, bool, float, int, DashStyle); only FontName and LineWidth cope with null.
        /// </summary>
        internal abstract object getStyleProperty(String prop);

        /// <summary>
        /// Stores a value for a key. The bool font setters pass null instead of false, so
        /// implementations receive null for a cleared flag.
        /// </summary>
        protected abstract void setStyleProperty(String propName, Object propValue);
        #endregion

        #region events
        /// <summary>Registers a listener for style changes.</summary>
		public event StyleChangedHandler StyleChanged 
		{
			// Synchronized locks on this instance, so concurrent add and remove calls do not lose
			// updates to the delegate chain.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add 
			{
				styleChanged += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove 
			{
				styleChanged -= value;
			}
		}
        #endregion

        /// <value>
        /// Background color of the shape.
        /// </value>
		public virtual Color BackgroundColor 
		{
            get
            {
                return this.getColorWithOpacity((Color)getStyleProperty(ShapeStyleProperties.BackColor));
            }
            set
            {
                // The colour is stored as given and opacity is applied only when it is read, so a
                // later change to Opacity alters what the getter returns.
                setStyleProperty(ShapeStyleProperties.BackColor, value);
            }
		}
		
        /// <value>
        /// Foreground color of the shape.
        /// </value>
		public virtual Color ForegroundColor 
		{
            get
            {
                return this.getColorWithOpacity((Color)getStyleProperty(ShapeStyleProperties.ForeColor));
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.ForeColor, value);
            }
		}
		
        /// <value>Font of the shape's text.</value>
		public virtual Font Font 
		{
			get
			{
                // Rebuilds when a setter flagged a font change or nothing is cached yet; otherwise
                // every call returns the same Font instance.
                if (myFontChanged || myFont == null)
                {
                    // Name, combined pixel size and style flags are read now, so the pool is asked
                    // for the font that matches the current settings; e.g. FontSize 10 and
                    // FontSizeDiff 2 request a 12 px font.
                    myFont = DrawingObjectPool.Instance.getFont(this.FontName, this.FontSizePX, this.FontStyle);
                    // Cleared only after the fetch, so a later flagged change forces the next read
                    // to rebuild.
                    myFontChanged = false;
                }
                return myFont;
			}
		}

        /// <value>Font name of the shape text.</value>
        public virtual string FontName
        {
            get
            {
                // The as cast yields null when the stored value is missing or is not a string.
                return this.getStyleProperty(ShapeStyleProperties.FontName) as string;
            }
            set
            {
                this.setStyleProperty(ShapeStyleProperties.FontName, value);
                // The value is written first and IsChanged is asked afterwards, so whether the
                // font is marked stale depends on what IsChanged finds in CurrentState after
                // setStyleProperty has run; the other font setters follow the same order.
                if (IsChanged(ShapeStyleProperties.FontName, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>Font size of the shape text.</value>
        public virtual float FontSizePX
        {
            get
            {
                float fontSzPX = (float)getStyleProperty(ShapeStyleProperties.FontSize);
                float fontDiff = (float)getStyleProperty(ShapeStyleProperties.FontSizeDiff);
                // The effective size is the base size plus the difference, e.g. 10 + (-2) gives 8;
                // both values must be stored as boxed floats for the unboxing casts to succeed.
                return fontSzPX + fontDiff;
            }
            set
            {
                this.setStyleProperty(ShapeStyleProperties.FontSize, value);
                if (IsChanged(ShapeStyleProperties.FontSize, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>Font style of the shape text.</value>
        public virtual FontStyle FontStyle
        {
            get
            {
                // Starts from Regular, which has no bits set, and ORs in one flag per enabled
                // property, e.g. bold and underline give Bold | Underline.
                FontStyle fntStyle = FontStyle.Regular;
                if (this.FontStyleBold)
                {
                    fntStyle = fntStyle | FontStyle.Bold;
                }
                if (this.FontStyleItalic)
                {
                    fntStyle = fntStyle | FontStyle.Italic;
                }
                if (this.FontStyleUnderline)
                {
                    fntStyle = fntStyle | FontStyle.Underline;
                }
                if (this.FontStyleStrikeout)
                {
                    fntStyle = fntStyle | FontStyle.Strikeout;
                }
                return fntStyle;
            }
        }

        /// <value>Font bold style of the shape text.</value>
        public virtual bool FontStyleBold
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.FontStyleBold);
            }
            set
            {
                // Stores a boxed true when set and null when cleared, while IsChanged is given the
                // plain bool; italic, strikeout and underline use the same pattern.
                setStyleProperty(ShapeStyleProperties.FontStyleBold, value ? (object)true : null);
                if (IsChanged(ShapeStyleProperties.FontStyleBold, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>Font italic style of the shape text.</value>
        public virtual bool FontStyleItalic
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.FontStyleItalic);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.FontStyleItalic, value ? (object)true : null);
                if (IsChanged(ShapeStyleProperties.FontStyleItalic, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>Font strikeout style of the shape text.</value>
        public virtual bool FontStyleStrikeout
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.FontStyleStrikeout);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.FontStyleStrikeout, value ? (object)true : null);
                if (IsChanged(ShapeStyleProperties.FontStyleStrikeout, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>Font underline style of the shape text.</value>
        public virtual bool FontStyleUnderline
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.FontStyleUnderline);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.FontStyleUnderline, value ? (object)true : null);
                if (IsChanged(ShapeStyleProperties.FontStyleUnderline, value))
                {
                    myFontChanged = true;
                }
            }
        }

        /// <value>True, if need to draw simple border.</value>
        public virtual bool NeedDrawBorder
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.DrawBorder);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.DrawBorder, value);
            }
        }

        /// <value>Width of the draw line for paint operations.</value>
        public virtual float LineWidth
        {
            get
            {
                float val = 0;
                // Unlike the other getters, a missing value or one Convert.ToSingle cannot convert
                // yields 0 instead of an exception; any numeric type or numeric string is
                // accepted, e.g. a boxed int 2 becomes 2.0f.
                object obj = getStyleProperty(ShapeStyleProperties.LineWidth);
                if (obj != null)
                {
                    try
                    {
                        val = Convert.ToSingle(obj);
                    }
                    catch (Exception)
                    {
                        val = 0;
                    }
                }
                
                return val;
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.LineWidth, value);
            }
        }
        
        /// <value>True, if need to draw shadow for the shape.</value>
        public virtual bool NeedDropShadow
        {
            get
            {
                return (bool)getStyleProperty(ShapeStyleProperties.DrawShadow);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.DrawShadow, value);
            }
        }
        
        /// <value>Distance of the shape shadow.</value>
        public virtual int ShadowDistance
        {
            get
            {
                // The unboxing cast requires the stored value to be a boxed int.
                return (int)getStyleProperty(ShapeStyleProperties.ShadowWidth);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.ShadowWidth, value);
            }
        }
        
        /// <value>
        /// Color of the shape shadow.</value>
        public virtual Color ShadowColor
        {
            get
            {
                return this.getColorWithOpacity((Color)getStyleProperty(ShapeStyleProperties.ShadowColor));
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.ShadowColor, value);
            }
        }
        
        /// <value>
        /// Oppacity of background and foreground colors.</value>
        public virtual float Opacity
        {
            get
            {
                return (float)getStyleProperty(ShapeStyleProperties.Opacity);
            }
            set
            {
                // Clamps to the range 0..1 before storing, e.g. 1.5 becomes 1 and -0.3 becomes 0,
                // so a value written here keeps a scaled alpha between 0 and the colour's own
                // alpha.
                float val = value;
                if (val > 1)
                {
                    val = 1;
                }
                if (val < 0)
                {
                    val = 0;
                }
                setStyleProperty(ShapeStyleProperties.Opacity, val);
            }
        }

        /// <value>Line style.</value>
        public virtual DashStyle LineStyle
        {
            get
            {
                return (DashStyle)getStyleProperty(ShapeStyleProperties.LineStyle);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.LineStyle, value);
            }
        }

        /// <value>Line Pattern.</value>
        public virtual float[] LinePattern
        {
            get
            {
                return (float[])getStyleProperty(ShapeStyleProperties.LinePattern);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.LinePattern, value);
            }
        }

        /// <value>Font size difference.</value>
        public virtual float FontSizeDiffPX
        {
            get
            {
                return (float)getStyleProperty(ShapeStyleProperties.FontSizeDiff);
            }
            set
            {
                setStyleProperty(ShapeStyleProperties.FontSizeDiff, value);
                // Marked stale without consulting IsChanged, because FontSizePX adds this
                // difference to the base size.
                myFontChanged = true;
            }
        }

        /// <summary>
        /// Calculates real color considering the opacity property.
        /// </summary>
        /// <param name="initial">Initial color.</param>
        /// <returns>Color with opacity and alpha.</returns>
        protected Color getColorWithOpacity(Color initial)
        {
            // Multiplies the colour's own alpha by Opacity and truncates, e.g. A = 255 with
            // Opacity 0.5 gives 127; the RGB components are kept as they are.
            int newAlpha = (int)(initial.A * Opacity);
            return System.Drawing.Color.FromArgb(newAlpha, initial);
        }

        /// <summary>Fires style changed events.</summary>
        protected virtual void fireStyleChanged()
        {
            // With no subscribers the delegate is null, and this check keeps it from being
            // invoked.
            if (styleChanged != null)
            {
                styleChanged();
            }
        }

        /// <summary>Returns initial values of properties.</summary>
        protected virtual Hashtable getInitialState()
        {
            // The base style supplies no defaults. Subclasses such as the separator style return a
            // table of initial values.
            return null;
        }

        /// <summary>
        /// Object must override this to provide style change signal appropriate for 
        /// the object's painting look and feel.
        /// </summary>
        protected virtual bool IsChanged(string propName, object propValue)
        {
            object oldValue = null;
            // Checks the field instead of CurrentState, so a style without state does not allocate
            // a table just to answer.
            if (myCurrentState != null)
            {
                oldValue = CurrentState[propName];
            }
            // A missing or null old value counts as a change; otherwise Equals decides, so storing
            // the same boxed bool or float again reports no change.
            return (oldValue == null || !oldValue.Equals(propValue));
        }

        /// <summary>
        /// Sets fixed states.
        /// </summary>
        /// <param name="stateName">State name.</param>
        public virtual void fixState(string stateName)
        {
            // Forwards with no upper states. The base two-argument overload does nothing, so
            // states are handled only where a subclass overrides it.
            this.fixState(stateName, null);
        }

        /// <summary>
        /// Sets fixed state.
        /// </summary>
        public virtual void fixState(string stateName, params string[] upperStates)
        {
        }

        /// <summary>Removes state</summary>
        public virtual void cancelState(string stateName)
        {
        }

        /// <summary>
        /// Sets default every state from specified style.
        /// </summary>
        public virtual void setDefaultStyle(ShapeStyle style, bool subscribe)
        {
        }

        /// <value>Current state hashtable.</value>
        protected virtual Hashtable CurrentState
        {
            get
            {
                if (myCurrentState == null)
                {
                    // Created on first access with capacity 2 and load factor 1.0, which keeps the
                    // table small until entries are added.
                    myCurrentState = new Hashtable(2, 1.0f);
                }
                return myCurrentState;
            }
        }
    }
}
