/*
 * Holds a left, top, width and height as four integers, implementing ISize. Each property forwards
 * to a virtual getter or setter that reads or writes the backing field directly, so subclasses can
 * override access. The setters store values as given, including negative sizes. The constructor
 * zeroes all four fields.
 */
namespace Elrevia.Vcl.Design.VCLMenuDesigner
{
    using System.ComponentModel;

    public class TSize : ISize
    {
        internal int LeftValue;
        internal int TopValue;
        internal int WidthValue;
        internal int HeightValue;

        public TSize()
            : base()
        {
            LeftValue = 0;
            TopValue = 0;
            WidthValue = 0;
            HeightValue = 0;
        }

        [Browsable(false)]
        public int Left
        {
            get
            {
                return GetLeft();
            }
            set
            {
                SetLeft(value);
            }
        }

        [Browsable(false)]
        public int Top
        {
            get
            {
                return GetTop();
            }
            set
            {
                SetTop(value);
            }
        }

        [Browsable(false)]
        public int Width
        {
            get
            {
                return GetWidth();
            }
            set
            {
                SetWidth(value);
            }
        }

        [Browsable(false)]
        public int Height
        {
            get
            {
                return GetHeight();
            }
            set
            {
                SetHeight(value);
            }
        }

        public virtual int GetLeft()
        {
            return LeftValue;
        }

        public virtual void SetLeft(int Value)
        {
            LeftValue = Value;
        }

        public virtual int GetTop()
        {
            return TopValue;
        }

        public virtual void SetTop(int Value)
        {
            TopValue = Value;
        }

        public virtual int GetWidth()
        {
            return WidthValue;
        }

        public virtual void SetWidth(int Value)
        {
            WidthValue = Value;
        }

        public virtual int GetHeight()
        {
            return HeightValue;
        }

        public virtual void SetHeight(int Value)
        {
            HeightValue = Value;
        }

        /// <summary>
        /// Reads all four values through the source's public properties, so overridden getters on
        /// the source apply. The values are written straight to this object's fields, so overridden
        /// setters here are not called. A null source throws on its first property read.
        /// </summary>
        public virtual void Assign(ISize Size)
        {
            LeftValue = Size.Left;
            TopValue = Size.Top;
            WidthValue = Size.Width;
            HeightValue = Size.Height;
        }
    }
}
