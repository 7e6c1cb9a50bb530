/*
 * Paste node performer that refuses every copy and move. Both checks answer false and both actions
 * return null, so no element is ever pasted through it.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers.Paste
{
    class UnitPastTypePerformer :BasicPasteNodePerformer
    {
        public UnitPastTypePerformer()
            : base()
        {

        }

        /// <summary>
        /// Copy is refused whatever the element, container, clipboard buffer or template.
        /// </summary>
        protected override bool CanCopy(Element element, Entity container, IClipboardBuffer buffer, Entity template)
        {
            return false;
        }

        protected override bool CanMove(Element element, Entity container, Entity template)
        {
            return false;
        }

        /// <summary>
        /// Produces no element, in line with CanCopy refusing every copy.
        /// </summary>
        protected override Element Copy(Element element, Entity container,
            IClipboardBuffer buffer, Entity template)
        {
            return null;
        }

        protected override UniqueNameDescriptor Move(Element element,
            ref Entity container, Entity template)
        {
            return null;
        }

    }
}
