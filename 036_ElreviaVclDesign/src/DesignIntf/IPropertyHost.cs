/*
 * Lets a property editor show a control in a drop-down and close it.
 */
using System;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IPropertyHost
	{
		void DropDownControl(MarshalByRefObject Control);
		void CloseDropDown();
	}
}
