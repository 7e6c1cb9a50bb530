/*
 * Exposes one read-only property, "@associationAsClass", whose value is extracted from the uin of
 * the element's entity. The static name set is shared by all instances and returned as the
 * property list. Setting a value is always refused.
 */
namespace Elrevia.Together.DiagramClass.ModelPerformers.Properties
{
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.ModelPerformers.Properties;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;

	/*PROTECTED REGION ID(Elrevia.Together.DiagramClass.ModelPerformers.Properties.AssociatedClassLinkAspectPropertyPerformer) ENABLED START*/
	internal class AssociatedClassLinkAspectPropertyPerformer : SciPropertyPerformer
	{
		#region attrs
		/// <summary>
		/// Built once in the static constructor and returned as is by PropertyNames, so it holds
		/// the only name this performer answers for.
		/// </summary>
		private static Hashset ourPropertyNames;
		#endregion

		#region ctor
		static AssociatedClassLinkAspectPropertyPerformer()
		{
			ourPropertyNames = new Hashset();
			ourPropertyNames.Add("@associationAsClass");
		}
		#endregion

		#region Overrides of RawPropertyModelPerformer

		protected override string GetValue(Element element, string propName)
		{
			string propValue = null;
			Entity entity = ModelSearchHelper.GetEntity(element);
			try
			{
				switch(propName)
				{
					// Any other property name falls through to default and yields null.
					case "@associationAsClass":
						propValue = UniqueNameUtil.extractAssociationClassUin(entity.getUniqueName().getUin());
						break;
					default:
						break;
				}
			}
			catch(System.Exception e)
			{
				// Any exception, for example from a missing entity, is traced, and the method
				// returns null instead of failing.
				DebugMonitor.TraceException(this, e);
			}
			return propValue;
		}

		/// <summary>
		/// Always false, so the value can't be changed here. SetValue likewise returns null.
		/// </summary>
		protected override bool CanSetValue(Element element, string propName, string propValue, Element template)
		{
			bool canSet = false;
			return canSet;
		}

		protected override Property SetValue(Element element, string propName, string propValue, Element template)
		{
			Property newProp = null;
			return newProp;
		}

		protected override ICollection PropertyNames(Element element)
		{
			return ourPropertyNames;
		}
		#endregion
	}
	/*PROTECTED REGION END*/
}
