/*
 * String list whose void Add wraps the base Add, so TPropertyEditor.Edit can hand it to GetValues
 * as the callback that collects value names.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Vcl.Design
{
    internal class PropertyValueList : TStringList
	{
		public void Add([In] string Str)
		{
			base.Add(Str);
		}

		static PropertyValueList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.DesignEditors).TypeHandle);
		}

		public PropertyValueList()
		{
		}
	}
}
