/*
 * Adds an operation-specific copy/cut performer that first applies every SciCopyCutPerformer rule
 * and then refuses operations flagged as constructors or destructors. The factory returns it
 * through its base type.
 */
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelObjectFilters;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using static Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelPerformers.CCSharp;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.ModelPerformers
{
	/// <summary>
	/// Summary for SciOperationCopyCutPerformerFactory.
	/// </summary>
	public class SciOperationCopyCutPerformerFactory : PerformerFactory
	{
		#region Implementation of ConstructorFactory

		public Performer createPerformer()
		{
			// Declared as SciCopyCutPerformer but creates the subclass, so the operation rules
			// apply.
			SciCopyCutPerformer objPerformer = new SciOperationCopyCutPerformer();
			return objPerformer;
		}

		#endregion
	}

	public class SciOperationCopyCutPerformer : SciCopyCutPerformer
	{
		public SciOperationCopyCutPerformer()
		{
		}

		#region Overrides of RCopyCutPerformer

		protected override bool DoCustomCanCopyCut(
			IModelClipboardItem objItem)
		{
			bool b_retval = false;
			// A refusal from the base check, including a missing element or library content, ends
			// the check here.
			if (!(base.DoCustomCanCopyCut(objItem)))
			{
				return b_retval;
			}

            // The element is looked up again because the base method does not hand it back.
            Elrevia.Together.OpenAPI3.Model.Elements.Element element = ModelAccess.getInstance().findElement(objItem.ElementId);

            if(element == null)
            {
                return false;
            }
                
            // Either flag converted to true by Str2Bool refuses the operation: a constructor is
            // refused, while an ordinary method passes.
            if (Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(
                ((PropertyMap)element).getPropertyValue(PerfConstant.SCI_CONSTRUCTOR)) ||
                Elrevia.Together.ModelBasics.BasicPerformers.PropConverter.getInstance().Str2Bool(
                ((PropertyMap)element).getPropertyValue(PerfConstant.SCI_DESTRUCTOR)))
            {
                b_retval = false;
            }
            else
            {
                b_retval = true;
            }
            return b_retval;
	    }
		#endregion
	}
}
