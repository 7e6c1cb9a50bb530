using System;

namespace Elrevia.SCI
{
	public enum SciElementKind
	{
		// Types
		Other, Class, Struct, Interface, Enum, Delegate, Event, Template, Exception, ValueType, Union, 
		// Method-like
		Property_Get, Property_Set, Property_Let, Procedure, Property, Indexer, Event_Add, Event_Remove, 
		// Components 
		Field, Method, Namespace, Inheritance, Parameter, Constructor, Destructor, Module,
		// Misc
		LocalVariable, Delegate_Sub,

		// Those are synonims for the property accessors above
		Indexer_Get = Property_Get,
		/// <summary>
		/// Indexer_Get equals Property_Get (11) and Indexer_Set equals Property_Set (12), so Kind
		/// alone cannot tell indexer accessors from property accessors.
		/// </summary>
		Indexer_Set = Property_Set
	}
}
