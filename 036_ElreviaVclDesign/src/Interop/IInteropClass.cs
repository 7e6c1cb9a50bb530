/*
 * A COM-visible class descriptor with a name, a parent descriptor and a name check; ClassParent
 * leads from one class to its parent.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("2B3FBB41-8911-4076-BB8D-ED9939E8D7B6")]
	[ComVisible(true)]
	public interface IInteropClass
	{
		bool ClassNameIs(
			[In]
			string AClassName);

		[Browsable(false)]
		string ClassName { get; }
		[Browsable(false)]
		IInteropClass ClassParent { get; }
	}
}
