using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// The kind of a template (generic) element.
	/// </summary>
	public enum SciTemplateKind
	{
		REGULAR,
		TEMPLATE,
		NONSPECIALIZED_TEMPLATE,
		CLASS,
		SCI_TK_METHOD
	}

	/// <summary>
	/// What one item of a template parameter constraint asks for.
	/// </summary>
	public enum SciTemplateConstraintItemKind
	{
		CLASS,
		TypeName,
		TemplateParameter,
		Ctor
	}

	/// <summary>
	/// A generic class, delegate or method: its type parameters and their constraints.
	/// </summary>
	public interface SciTemplate : SciElement, SciObject
	{
		SciTemplateKind TemplateKind { get; }
		SciTemplateNonSpecializedParameterList TemplateParameterList { get; }
		SciTemplateParameterConstraintsList Constraints { get; }
	}

	/// <summary>
	/// A template used with type arguments: InstantiatedTemplate is the generic element and
	/// SpecializedParameters pair each of its parameters with the argument given for it.
	/// </summary>
	public interface SciTemplateInstantiation : SciElement, SciObject
	{
		SciTemplate InstantiatedTemplate { get; }
		IEnumerable SpecializedParameters { get; }
	}

	/// <summary>
	/// A member seen through an instantiation of its class; InstantiatedObject is the member itself.
	/// </summary>
	public interface SciTemplateChildInstantiation : SciObject
	{
		SciObject InstantiatedObject { get; }
	}

	/// <summary>
	/// A type parameter of a template, as declared.
	/// </summary>
	public interface SciTemplateNonSpecializedParameter : SciElement, SciObject
	{
		SciTemplate Owner { get; }
		SciTemplateParameterConstraint Constraint { get; }
	}

	/// <summary>
	/// A type parameter bound to a value (a type) in one instantiation.
	/// </summary>
	public interface SciTemplateSpecializedParameter
	{
		string Name { get; }
		SciTemplateInstantiation Owner { get; }
		SciTemplateNonSpecializedParameter NonSpecializedParameter { get; }
		SciObject Value { get; }
	}

	public interface SciTemplateNonSpecializedParameterList
	{
		IEnumerable Parameters { get; }
		string Text { get; set; }
		bool CanSetText( string text );
	}

	public interface SciTemplateParameterConstraintsList
	{
		IEnumerable Constraints { get; }
		string Text { get; set; }
		bool CanSetText( string value );
	}

	/// <summary>
	/// The constraint on one type parameter; ConstraintItems holds its SciTemplateConstraintItem parts.
	/// </summary>
	public interface SciTemplateParameterConstraint : SciObject
	{
		SciTemplate Owner { get; }
		SciTemplateNonSpecializedParameter TemplateParameter { get; }
		string TemplateParameterName { get; }
		IEnumerable ConstraintItems { get; }
	}

	public interface SciTemplateConstraintItem : SciReference, SciObject
	{
		SciTemplateConstraintItemKind Kind { get; }
		bool IsImplements { get; }
	}
}
