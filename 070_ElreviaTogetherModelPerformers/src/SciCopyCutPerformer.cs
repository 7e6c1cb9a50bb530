/*
 * Supplies copy/cut performers for code-backed model elements and narrows the base performer's
 * check with its own rules. Library content is never accepted. When Buffer.IsCopied is false,
 * packages, interfaces, classes and projects are refused as well.
 */
using System;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.CCSharp;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Summary for SciCopyCutPerformerFactory.
	/// </summary>
	public class SciCopyCutPerformerFactory : PerformerFactory
	{
        /// <summary>
        /// Each call returns a new performer, so each request gets its own instance.
        /// </summary>
        public Performer createPerformer()
        {
        	SciCopyCutPerformer performer = new SciCopyCutPerformer();
            return performer;
        }
	}

	/// <summary>
	/// Summary for SciCopyCutPerformer.
	/// </summary>
	public class SciCopyCutPerformer : BasicCopyCutPerformer
	{
		public SciCopyCutPerformer()
		{
		}

		#region Overrides of RCopyCutPerformer

		/// <summary>
		/// Performs the custom part of determining can ne copied or cut.
		/// </summary>
		/// <param name="objItem"></param>
		/// <returns></returns>
		protected override bool DoCustomCanCopyCut(IModelClipboardItem objItem)
		{
            bool b_retval = false;
            Elrevia.Together.OpenAPI3.Model.Elements.Element element = ModelAccess.getInstance().findElement(objItem.ElementId);

            // An ID that no longer resolves to a model element is refused.
            if(element == null)
            {
                return false;
            }

            // Library elements, as judged by CMUtil.IsLibraryElement, skip both branches and stay
            // false.
            if (!CMUtil.IsLibraryElement(element))
            {
                // When Buffer.IsCopied is true, every remaining element is accepted. Otherwise the
                // metaclass decides: a class is refused, while an operation or attribute reaches
                // the default case and is accepted.
                if(Buffer.IsCopied)
                {
                    b_retval = true;
                }
                else
                {
                    switch(element.getUniqueName().getMetaclass())
                    {
                        case  PerfConstant.PACKAGE_NAME :
                        case  PerfConstant.INTERFACE_NAME :
                        case  PerfConstant.CLASS_NAME :
                        case  PerfConstant.PROJECT_NAME :
                        {
                            b_retval = false;
                        }
                            break;
                        default:
                        {
                            b_retval = true;
                        }
                    break;
                    }
                }
            }
			return b_retval;
		}

		#endregion
	}
}
