/*
 * Top of the IDesigner60, 70 and 80 chain, adding only the read-only DesignerExtention string.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("55501C77-FE8D-4844-A407-A7F90F7D5303")]
	public interface IDesigner : IDesigner80
	{
		[Browsable(false)]
		string DesignerExtention
		{
			get;
		}
	}
}
