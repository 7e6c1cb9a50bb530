/*
 * Defines the metaclass at the root of the sprig class chain. TInformant's metaclass derives
 * directly from ClassReference and sets no FClassParent, while TSprig's metaclass names it as its
 * parent. Its only factory is parameterless.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TInformant ]
	public partial class TInformant : IDisposable
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : ClassReference
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TInformant).TypeHandle;
			}
			static MetaClass()
			{
				TInformant.MetaClass.Instance = new TInformant.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TInformant).TypeHandle);
			}
			public virtual object __n44d8890f883820620ec58307()
			{
				object result = new TInformant();
				return result;
			}
		}
	}

	#endregion
}
