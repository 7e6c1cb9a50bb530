/*
 * Offers read-only, write-only and read-write access in a combo box, with display keys read
 * through the caller's resource provider.
 */
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.DiagramClass.Properties {
	#region RWAccessEditor Class

	internal class RWAccessEditor : ComboBoxEditor {
		private const string ID = "$editor.rw_access";
		private const bool LOCALIZE = true;
		/// <summary>
		/// These constants are stored values, not display text. The read-write value contains
		/// spaces, so code that compares stored access values must use "read and write" exactly.
		/// </summary>
		private const string EDITOR_DATA_STRING_READONLY = "readonly";
		private const string EDITOR_DATA_STRING_WRITEONLY = "writeonly";
		private const string EDITOR_DATA_STRING_READWRITE = "read and write";
		public RWAccessEditor()
			: base(ID, LOCALIZE) {
		}

		#region ComboBoxEditor Overridings

		protected override string[,] GetData() {
			return new string[,] {
				{ RWAccessEditor.EDITOR_DATA_STRING_READONLY, "rwaccess.read_only" },
				{ RWAccessEditor.EDITOR_DATA_STRING_WRITEONLY, "rwaccess.write_only" },
				{ RWAccessEditor.EDITOR_DATA_STRING_READWRITE, "rwaccess.read_and_write" }
			};
		}

		/// <summary>
		/// Uses the caller's provider rather than the core provider that the stereotype editors
		/// use.
		/// </summary>
		protected override Elrevia.Together.OpenAPI3.Resources.IResProvider GetResourceProvider() {
			return ResManager.CallerResourceProvider();
		}
		#endregion
	}
	#endregion
}
