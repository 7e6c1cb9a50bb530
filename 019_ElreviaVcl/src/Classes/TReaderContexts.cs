using System;

namespace Elrevia.Vcl.Classes {

	// The locals that TReader's methods share with the helpers they call (by ref).

	/// <summary>ReadProperty: the instance and the dotted property path read.</summary>
	internal struct bt {
		internal System.MarshalByRefObject AInstance;
		internal string PropPath;
	}

	/// <summary>ReadPropValue: the instance and the property being read.</summary>
	internal struct bu {
		internal System.MarshalByRefObject Instance;
		internal System.Reflection.MemberInfo PropInfo;
	}

	/// <summary>ReadComponent: the header read and the component made or found.</summary>
	internal struct bw {
		internal System.ComponentModel.Component Component;
		internal TFilerFlags Flags;
		internal string CompClass;
		internal string CompName;
		internal System.ComponentModel.Component Result;
		internal System.ComponentModel.Component[] SubComponents;
	}

	/// <summary>CopyValue: the writer the values are copied to.</summary>
	internal struct bz {
		internal TWriter Writer;
	}

	public delegate void TAncestorNotFoundEvent(TReader Reader, string ComponentName, Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);
	public delegate void TCreateComponentEvent(TReader Reader, Elrevia.Delphi.ClassReference ComponentClass, ref System.ComponentModel.Component Component);
	public delegate void TFindComponentClassEvent(TReader Reader, string ClassName, ref Elrevia.Delphi.ClassReference ComponentClass);
}
