using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Grids;

namespace Elrevia.Vcl.ValEdit
{
	/// <summary>The value list's state under the names its members use (no file declared them).</summary>
	public partial class TValueListStrings
	{
		/// <summary>Each row's settings (its pick list, mask, style ...), null until asked for.</summary>
		internal TItemProp[] bxk;
		/// <summary>The editor that shows the list.</summary>
		internal TValueListEditor bxl;
	}

	public partial class TItemProp
	{
		internal TValueListEditor FEditor;
		internal string FEditMask = "";
		internal TEditStyle FEditStyle;
		internal string FKeyDesc = "";
		internal TStrings FPickList;
		internal int FMaxLength;
		internal bool FReadOnly;
		internal bool Disposed_;
	}
}

namespace Elrevia.Vcl.ValEdit
{
	public partial class TValueListEditor
	{
		/// <summary>The row-update nesting under the name the value list reads.</summary>
		internal int bxe { get { return FUpdateCount; } }

		public partial class TValueListEditorMeta
		{
			/// <summary>The class reference's one instance, made by its static constructor.</summary>
			public static TValueListEditorMeta cwr;
		}
	}
}
