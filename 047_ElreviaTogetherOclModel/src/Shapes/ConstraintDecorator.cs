/*
 * Draws an OCL icon on diagram elements whose entity references constraints. Each decorator
 * instance is built for one state, error or normal. isApplicable accepts an element only when at
 * least one referenced constraint is found and the presence of OCL errors on those constraints
 * matches that state. As a result, an error instance and a normal instance never both apply to the
 * same element.
 */
using System; 
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Icons;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.Ocl.Model.Shapes
{
	public class ConstraintDecorator : IDiagramElementDecorator, IShapeDecorator
	{
		private ConstraintIcon mIcon;
        private bool hasOclErrors;
		
		public ConstraintDecorator(bool oclError,
			float rx, float ry, int anchor)
		{
			this.mIcon = new ConstraintIcon(oclError, rx, ry, anchor);
            this.hasOclErrors = oclError;
		}
			
        public DecoratorApplicability isApplicable(IDiagramElement diagel)
        {
            bool foundConstrainedElement = false;
            bool foundIncorrectBody = false;
            try
            {
				// Each value of @mod__constraintReferencedElement is looked up with
				// ModelAccess.findElement; values that resolve to no entity are skipped.
				PropertyEnumeration props = diagel.ElementEntity.properties("@mod__constraintReferencedElement");
				while (props.hasMoreElements())
				{
					Property prop = props.next();
                    string name = prop.getName();
                    string value = prop.getValue();
					Entity referencedElement = ModelAccess.getInstance().findElement(value) as Entity;
					if (referencedElement != null)
					{
                        foundConstrainedElement = true;
						System.Collections.IList errors = Elrevia.Together.Ocl.Model.ModelPerformers.OclUtils.GetOclErrors(referencedElement);
						if (errors != null && errors.Count > 0) 
						{
                            // One constraint with errors is enough to mark the element as
                            // erroneous, so the loop stops there.
                            foundIncorrectBody = true;
						}
                        if (foundConstrainedElement)
                        {
                            if (foundIncorrectBody)
                            {
                                break;
                            }
                        }
					}
				}
			}
			catch(Exception)
			{
				// Any failure while reading the references hides the icon.
				return DecoratorApplicability.No;
			}
			if (!foundConstrainedElement || ((foundIncorrectBody && !this.hasOclErrors) || (!foundIncorrectBody && this.hasOclErrors)))
			{
				return DecoratorApplicability.No;
			}
			return DecoratorApplicability.Yes;
		}

        public void paint(IShape shape, IDrawingGraphics g)
        {
			this.mIcon.paint(g, shape.DisplayBox);
        }

        public System.Drawing.Rectangle getBounds(IShape shape)
        {
			return System.Drawing.Rectangle.Round(this.mIcon.getBounds(shape.DisplayBox));
        }

		private class ConstraintIcon : ImageIcon
		{
			public ConstraintIcon(bool oclError, float rx, float ry, int anchor)
			    :base(null, rx, ry, anchor)
			{
                var bitmap = ResourcesAccess.ResManager.CoreResourceProvider().GetBitmap(oclError ? "dei_ocl_error" : "dei_ocl_normal");
				// Pure green pixels in the bitmap are made transparent.
				bitmap.MakeTransparent(System.Drawing.Color.FromArgb(0, 0xFF, 0));
				this.setBitmap(bitmap);
			}
		}
    }
}
