using System;

namespace Elrevia.Vcl.Classes {

	// The locals that the Classes unit's methods share with the helpers they call (by ref).

	/// <summary>ReadProperty: the instance and the dotted property path read.</summary>
	internal struct ReadPropertyContext {
		internal System.MarshalByRefObject AInstance;
		internal string PropPath;
	}

	/// <summary>ReadPropValue: the instance and the property being read.</summary>
	internal struct ReadPropValueContext {
		internal System.MarshalByRefObject Instance;
		internal System.Reflection.MemberInfo PropInfo;
	}

	/// <summary>ReadComponent: the header read and the component made or found.</summary>
	internal struct ReadComponentContext {
		internal System.ComponentModel.Component Component;
		internal TFilerFlags Flags;
		internal string CompClass;
		internal string CompName;
		internal System.ComponentModel.Component Result;
		internal System.ComponentModel.Component[] SubComponents;
	}

	/// <summary>TRegGroups.GroupWith: the group class asked for.</summary>
	internal struct GroupWithContext {
		internal Elrevia.Delphi.ClassReference AGroupClass;
	}

	/// <summary>CopyValue: the writer the values are copied to.</summary>
	internal struct CopyValueContext {
		internal TWriter Writer;
	}

	public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);
	public delegate void TCreateComponentEvent(TReader Reader, Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);
	public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, ref Elrevia.Delphi.ClassReference ComponentClass);
}

namespace Elrevia.Vcl.Classes {
	public partial class TReader {
		// The handlers of OnAncestorNotFound, OnFindComponentClass and OnCreateComponent.
		internal TAncestorNotFoundEvent FOnAncestorNotFound;
		internal TFindComponentClassEvent FOnFindComponentClass;
		internal TCreateComponentEvent FOnCreateComponent;
	}

	// The nil method a method property is set to by a nil value.
	internal static class NilMethod {
		internal static readonly Elrevia.Delphi.TMethod Value = default(Elrevia.Delphi.TMethod);
	}
}
