using System;
using Elrevia.Together.DrawingSurface; 

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// This forwards every member to the wrapped IShapeInplace. Subclasses override single members,
	/// such as OnEditFinished, to add behaviour.
	/// </summary>
	public class ShapeInplaceAdapter : IShapeInplace
	{
		/// <summary>
		/// Built this way, it holds no wrapped instance until ShapeInplace is set, and any
		/// forwarded call before then fails.
		/// </summary>
		public ShapeInplaceAdapter()
		{
		}

        public ShapeInplaceAdapter(IShapeInplace shapeInplace)
        {
            this.shapeInplace = shapeInplace;
        }

        /// <summary>The type of component that serves for inplace editing.</summary>
        public virtual String Type
        {
            get
            {
                return shapeInplace.Type;
            }
            set
            {
                shapeInplace.Type = value;
            }
        }

        /// <summary>The bounds of the text inplace editing.</summary>
        public virtual System.Drawing.Rectangle Bounds
        {
            get
            {
                return shapeInplace.Bounds;
            }
        }

        /// <summary>The text of the text inplace editing.</summary>
        public virtual String Text
        {
            get
            {
                return shapeInplace.Text;
            }
        }

        /// <summary>The tool tip of the text inplace editing.</summary>
        public virtual String ToolTip
        {
            get
            {
                return shapeInplace.ToolTip;
            }
        }

        /// <summary>Gets the font to use for text inplace editing.</summary>
        public virtual System.Drawing.Font Font
        {
            get
            {
                return shapeInplace.Font;
            }
        }

        /// <summary>The shape of which the text will be edited.</summary>
        public virtual IShape Shape
        {
            get
            {
                return shapeInplace.Shape;
            }
            set
            {
                shapeInplace.Shape = value;
            }
        }

        /// <summary>The method called when the editing is finished.</summary>
        /// <param name="newText">The text of edited text.</param>
        public virtual void OnEditFinished(String newText)
        {
            // Overrides should call this base method first so the edited text is committed before
            // their own work.
            shapeInplace.OnEditFinished(newText);
        }

        public IShapeInplace ShapeInplace
        {
            get
            {
                return shapeInplace;
            }
            set
            {
                shapeInplace = value;
            }
        }

        private IShapeInplace shapeInplace;    
    }
}
