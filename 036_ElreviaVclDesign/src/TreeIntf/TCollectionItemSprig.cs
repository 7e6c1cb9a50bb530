/*
 * Defines the TCollectionItemSprig metaclass under TPersistentSprig's and sets its parent link and
 * type handle. Its two factories override the persistent sprig's, so a TPersistentSprig.MetaClass
 * reference to this singleton creates TCollectionItemSprig objects.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TCollectionItemSprig ]
	public partial class TCollectionItemSprig : TPersistentSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TPersistentSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TCollectionItemSprig).TypeHandle;
				this.FClassParent = TPersistentSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TCollectionItemSprig.MetaClass.Instance = new TCollectionItemSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollectionItemSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				// AItem is typed only as MarshalByRefObject, and nothing here checks what kind of
				// object it is.
				object result = new TCollectionItemSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TCollectionItemSprig();
				return result;
			}
		}
	}

	#endregion
}
