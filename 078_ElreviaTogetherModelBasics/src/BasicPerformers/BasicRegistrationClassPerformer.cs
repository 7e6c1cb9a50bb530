using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary> The RegistrationClassPerformer is used to calculate the value of 
	/// the $registrationClass property of a Nodes.For the new (11.0) navigator
	/// this can be the name of a class that has and Icon and a Label Provider
	/// registered.For the old (10.2) the name must be registered with NodeMakers.
	/// 
	/// The performer will get elements(entities) and Metaclasses (entity types)
	/// names. For the Types 'reff' is null.
	/// 
	/// Return the registration class that should be used for the specified element
	/// of type.
	/// Return null if this calculator can't provide one
	/// For the New navigator this should be named A class that has a registered
	/// label provider and Icon... se IconRegistry.registerIcon
	/// For the old navigator this is the name of node maker.. see addNodeMaker.
	/// </summary>
	public abstract class BasicRegistrationClassPerformer : IPerformer
	{
		#region IPerformer Members

		/// <summary>
		/// Dispatches on the action and unpacks the positional arguments; any action not listed
		/// returns null, which callers read as "not handled".
		/// </summary>
		public virtual object Perform(PerformerAction nAction, params object[] data)
		{
			object ret = null; 
			switch (nAction)
			{
				case PerformerAction.GetRegistrationClassForElement:
				case PerformerAction.GET_REGISTRATION_CLASS:
					// Only data[0] is read here, and a non-Element argument reaches the
					// implementation as null.
					ret = GetRegistrationClassForElement(data[0] as Element);
					break;
				case PerformerAction.GetRegistrationClassForMetaclass:
				case PerformerAction.GET_REGISTRATION_CLASS_DERIVED:
					// Expects three arguments in the order metaclass name, template, parent; a
					// missing slot throws, while a wrong type becomes null through the "as" casts.
					ret = GetRegistrationClassForMetaclass(data[0] as string,data[1] as Element,data[2] as Entity);
					break;
			}
			return ret;
		}

		#endregion

		/// <summary> Implementations should return the registration class that should be
		/// used for the specified element.Return null if unhandled.</summary>
		protected abstract string GetRegistrationClassForElement(Element element);

		/// <summary> Implementations should return the registration class that should be
		/// used for the specified Metaclass.Return null if unhandled.</summary>
		protected abstract string GetRegistrationClassForMetaclass(string metaClass, Element template, Entity parent);
	}
}
