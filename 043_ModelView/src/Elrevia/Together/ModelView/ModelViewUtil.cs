/*
 * Helpers that walk the model upward from an element and build a browser action context for it.
 * GetParent picks the parent according to the element's kind; ModelTreeUpdater uses it to find
 * where a new node belongs. GetParentRC finds the diagram an element lives in. GetActionContext
 * packs the element, its metaclass and that diagram into a parameter map for a BROWSER context,
 * the same use area the model view's menu commands register for.
 */
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using ModelAccess=Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess;

namespace Elrevia.Together.ModelView
{
	// ################################################
	/// <summary>
	/// Summary description for ModelViewUtil.
	/// </summary>
	internal sealed class ModelViewUtil
	{
		//#################################################
		//#################################################
		internal static Element GetParent (Element element)
		{
			//#################################################
			Element parentElement = null;
			//#################################################
			int eType = element.getElementType ();
			//#################################################
			switch (eType)
			{
				//#################################################
				case UniqueName.METACLASS_DIAGRAM:
					//#################################################
					parentElement = (element as ReferenceCollection).getParent ();
					break;
				//#################################################
				case UniqueName.METACLASS_REFERENCE:
					//#################################################
					parentElement = (element as Reference).getParentReference ();
					// A reference's parent is taken from the chain of parent references, not from
					// getParent.
					break;
				default:
					//#################################################
					parentElement = element.getParent ();
					break;
			}

			return parentElement;
		}

		//#################################################
		//#################################################
		private static ReferenceCollection GetParentRC(Element element)
		{
			//#################################################
			ReferenceCollection result = null;

			//#################################################
			if (element == null)
			{
				return null;
			}

			//#################################################
			switch (element.getElementType ())
			{
				//#################################################
				case UniqueName.METACLASS_DIAGRAM :
					//#################################################
					result = element as ReferenceCollection;
					break;
				//#################################################
				case UniqueName.METACLASS_ENTITY :
					//#################################################
					result = (ModelSearchHelper.FindDiagramForEntity (element as Entity) as ReferenceCollection);
					// An entity's diagram is looked up through ModelSearchHelper; a result that is
					// not a ReferenceCollection becomes null through the as cast.
					break;
				//#################################################
				case UniqueName.METACLASS_REFERENCE :
					//#################################################
					for (Reference parent = (element as Reference).getParentReference(); parent != null; parent = parent.getParentReference())
					{
						//#################################################
						if (parent.getElementType () == UniqueName.METACLASS_DIAGRAM)
						{
							result = parent as ReferenceCollection;
							// This break leaves only the for loop, and the next break ends the
							// switch case. For example, for a reference R1 whose parent reference
							// R2 sits in diagram D, the loop checks R2, then D, and returns D.
							break;
						}
					}
					break;
			}

			// Other element kinds, and references with no diagram above them, give null.
			return result;
		}

		//#################################################
		//#################################################
		internal static IActionContext GetActionContext (Element element)
		{
			//#################################################
			IActionContext context = ActionsAccess.ContextCreator.CreateContext (ActionUseArea.BROWSER);

			ReferenceCollection diagram = GetParentRC (element);

			System.Collections.Hashtable map = new System.Collections.Hashtable ();

			map["$subject"] = element;
			// getUniqueName is called on the element directly, so unlike GetParentRC this method
			// needs a non-null element.
			map["$subjectmetaclass"] = element.getUniqueName ().getMetaclass ();
			// The diagram entry is added only when a diagram was found; the subject and metaclass
			// entries always are.
			if (diagram != null) 
			{
				map["$diagram"] = diagram;
			}
			ActionsAccess.ContextCreator.AddContextParameters (context, map);

			return context;
		}
	}
}
