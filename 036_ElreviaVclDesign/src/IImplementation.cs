/*
 * Returns the object behind an implementation, untyped.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("F9D448F2-50BC-11D1-9FB5-0020AF3D82DA")]
	public interface IImplementation
	{
		object GetInstance();
	}
}
