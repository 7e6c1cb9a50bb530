/*
 * Get, edit-text and set methods for text that mirror those on IProperty.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IWideProperty
	{
		string GetValue();

		bool GetEditValue([Out] out string Value);

		void SetValue([In] string Value);
	}
}
