using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Element=Elrevia.Together.OpenAPI3.Model.Elements.Element;
using PerformerAction=Elrevia.Together.OpenAPI3.Model.Extension.Performers.PerformerAction;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    /// The base class for copy-cut performer.
    /// </summary>
    public abstract class BasicCopyCutPerformer : IPerformer
    {
        /// <summary>
        /// Checks wheather specified element can be copied.
        /// </summary>
        /// <param name="element">The element parameter specifies <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) for checking.</param>
        /// <returns><link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) can be copied('true') or not('false').</returns>
        protected abstract bool CanCopy(Element element);


        /// <summary>
        /// Copies specified element.
        /// </summary>
        /// <param name="element">The element parameter specifies <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) for copying.</param>
        /// <returns>The <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) was copied('true') or not('false').</returns>
        protected abstract bool Copy(Element element);


        /// <summary>
        /// Checks wheather specified element can be cut.
        /// </summary>
        /// <param name="element">The element parameter specifies <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) for checking.</param>
        /// <returns>The <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) can be cutted('true') or not('false').</returns>
        protected abstract bool CanCut(Element element);


        /// <summary>
        /// Cuts specified element.
        /// </summary>
        /// <param name="element">The element parameter specifies <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) for cutting.</param>
        /// <returns>The <link Elrevia.Together.OpenAPI3.Model.Elements.Element (Element) was cutted('true') or not('false').</returns>
        protected abstract bool Cut(Element element);


        /// <summary>
        /// Performs the specified action.
        /// </summary>
        /// <param name="nAction">The action parameter specifies the type of performing performer action.</param>
        /// <param name="data">The data parameter specifies the data-option for the action performing.</param>
        /// <returns>The result of performing.</returns>
        public virtual Object Perform(PerformerAction nAction, params Object[] data)
        {
            // Actions this class does not handle return false.
            bool res = false;
            switch (nAction)
            {
                case PerformerAction.CanCopy:
                    res = CanCopy(data[0] as Element);
                    break;
                case PerformerAction.Copy:
                    res = Copy(data[0] as Element);
                    break;
                case PerformerAction.CanCut:
                    res = CanCut(data[0] as Element);
                    break;
                case PerformerAction.Cut:
                    res = Cut(data[0] as Element);
                    break;
            }
            return res;
        }
    }
}
