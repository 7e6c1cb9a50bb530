/*
 * Creates a UML node whose diagram reference is preset with fixed background and foreground
 * colors. The two colors are stored at construction. CreateReference lets the base class build the
 * reference, then writes each color as a string property, and skips a color that is Color.Empty.
 */
namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
    using System.Drawing;

    using Elrevia.Together.OpenAPI3.Actions.Utils;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Utils;

    public class BaseCreateNodeActionWithSpecColors : CreateUmlNodeAction
    {
        /// <summary>
        /// Color.Empty in either field means no color was given, so CreateReference does not write
        /// that property.
        /// </summary>
        Color _specBackColor, _specForeColor;
        
        public BaseCreateNodeActionWithSpecColors(AbstractAction.ActionInitializer initializer, string metaclassToCreate, string profile)
          : base(initializer, metaclassToCreate, profile)
        {
            _specBackColor = Color.Empty;
            _specForeColor = Color.Empty;
        }
        
        public BaseCreateNodeActionWithSpecColors(AbstractAction.ActionInitializer initializer, string metaclassToCreate, string profile, Color back, Color fore)
          : base(initializer, metaclassToCreate, profile)
        {
            _specBackColor = back;
            _specForeColor = fore;
        }
        
        protected override Elrevia.Together.OpenAPI3.Model.Elements.Reference CreateReference(Entity entity, Reference parentReference)
        {
            Reference reference = base.CreateReference(entity, parentReference);
            if (reference != null)
            {
                // A VetoException from either write is swallowed, so the reference is still
                // returned. Because both writes share one try block, a veto on the background
                // write also skips the foreground write.
                try
                {
                    if (_specBackColor != Color.Empty)
                        reference.setPropertyValue("background_color", ColorUtils.getColorString(_specBackColor));
                    if (_specForeColor != Color.Empty)
                        reference.setPropertyValue("foreground_color", ColorUtils.getColorString(_specForeColor));
                }
                catch (VetoException)
                {
                }
            }
            return reference;
        }
    }
}
