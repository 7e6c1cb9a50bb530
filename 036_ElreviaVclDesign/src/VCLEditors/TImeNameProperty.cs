using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.Design.VCLEditors
{
	/// <summary>
	/// TImeNameProperty provides a custom editor for the IME name property.
	/// </summary>
	public partial class TImeNameProperty : TStringProperty
	{

		public TImeNameProperty(IDesigner ADesigner, int APropCount) : base(ADesigner, APropCount)
		{
		}

		/// <summary>
		/// Gets the attributes for this property editor.
		/// </summary>
		/// <returns>The set of attributes for this property editor.</returns>
		public override TPropertyAttributes GetAttributes()
		{
			return TPropertyAttributes.paValueList | TPropertyAttributes.paMultiSelect | TPropertyAttributes.paSortList;
		}

		/// <summary>
		/// Returns the set of installed IMEs.
		/// </summary>
		/// <param name="Proc">An <see cref="Elrevia.Vcl.Classes.TGetStrProc"/> that represents the callback to invoke
		/// for each installed IMEs.</param>
		public override void GetValues(TGetStrProc Proc)
		{
			int i;
			int stop;
			stop = (global::Elrevia.Vcl.Forms.Unit.Screen.Imes.Count - 1);
			// An empty IME list leaves stop at -1 and Proc is never invoked.
			if (stop >= 0)
			{
				stop += 1;
				for (i = 0; i != stop; i++)
				{
					Proc.Invoke(global::Elrevia.Vcl.Forms.Unit.Screen.Imes.get_Strings(i));
				}
			}
		}
	}
}
