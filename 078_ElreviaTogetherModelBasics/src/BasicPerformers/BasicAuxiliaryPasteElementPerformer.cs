using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Entity = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using PerformerAction = Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;
using UniqueNameDescriptor = Elrevia.Together.OpenAPI3.Model.Elements.UniqueNameDescriptor;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// This class defines auxiliary performers for paste operation.
    /// Some elements should have specific roundtrip information to be correctly paste.(e.i. Methods in Java).
    /// </summary>
    public abstract class BasicAuxiliaryPasteElementPerformer : IPerformer
    {
        /// <summary>
        /// Copies element to clipboard.
        /// </summary>
        /// <param name="element">The element parameter. Element for copying to clipboard.</param>
        /// <param name="container">The container parameter. Container to be copied to.</param>
        /// <param name="buffer">The buffer parameter. Container to be copied to.</param>
        /// <param name="template">The template parameter. Template for copied element.</param>
        /// <param name="original">The original parameter specifies if this element is original element.</param>
        /// <returns>The copied element.</returns>
        protected abstract Element CopyAuxiliary(Element element, Entity container, IClipboardBuffer buffer, Entity template, UniqueNameDescriptor original);


        /// <summary>
        /// Moves element to another element.
        /// Element element is moved to element container.
        /// </summary>
        /// <param name="element">The element parameter. Element for moving to another element.</param>
        /// <param name="container">The container parameter. Moving destination.</param>
        /// <param name="template">The template parameter. Template element of element.</param>
        /// <param name="primaryDescriptor">The primaryDescriptor parameter specifies original element.</param>
        /// <returns>new unique name descriptor of element element.</returns>
        protected abstract UniqueNameDescriptor MoveAuxiliary(Element element, ref Entity container, Entity template, UniqueNameDescriptor primaryDescriptor);


        /// <summary>
        /// Performs different actions by calling one of these methods: copyAuxiliary() or moveAuxiliary() for passed performer action.
        /// </summary>
        /// <param name="action">The action parameter represents passed perfromer action.</param>
        /// <param name="data">The data parameter containes parameters.</param>
        public virtual Object Perform(PerformerAction action, params Object[] data)
        {
            // Actions other than Paste and Move return false.
            object res = false;
            switch (action) 
            {
                case PerformerAction.Paste :
                    // data[0] to data[4] are the element, container, clipboard buffer, template
                    // and original descriptor, in that order.
                    res = CopyAuxiliary(data[0] as Element, data[1] as Entity, data[2] as IClipboardBuffer, data[3] as Entity, data[4] as UniqueNameDescriptor);
                    break;

                // data[2] is not used for Move.
                case PerformerAction.Move : Entity entity = data[1] as Entity;
                    res = MoveAuxiliary(data[0] as Element, ref entity, data[3] as Entity, data[4] as UniqueNameDescriptor);
                    // MoveAuxiliary may swap in a different container. Writing it back into data
                    // passes it to the caller, because the params array is the caller's own array.
                    data[1] = entity;
                    break;
            }
            return res;
        }

        /// <summary>
        /// Returns Entity of entity or Element.
        /// </summary>
        /// <param name="element">The element parameter represents element or entity which will be processded.</param>
        /// <returns>Entity of entity or Element.</returns>
        protected Entity GetEntity(Element element)
        {
            if (element == null)
            {
                return null;
            }
            // For a Reference, the entity it points to is returned. Any other non-entity element
            // gives null.
            if (element is Reference)
            {
                return ((Reference)element).getEntity();
            }
            return element as Entity;
        }
    }

}
