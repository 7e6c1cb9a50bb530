/*
 * Provides TCollectionSprig's metaclass, which sits under TPropertySprig's; the chain continues
 * through TPersistentSprig and TSprig to TInformant. Both factories override the inherited ones to
 * return TCollectionSprig instances.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ComCtrls;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TCollectionSprig ]
	public partial class TCollectionSprig : TPropertySprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TPropertySprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TCollectionSprig).TypeHandle;
				// The parent link is TPropertySprig, not TPersistentSprig, matching this
				// metaclass's base type.
				this.FClassParent = TPropertySprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TCollectionSprig.MetaClass.Instance = new TCollectionSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCollectionSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TCollectionSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TCollectionSprig();
				return result;
			}
		}
	}

	#endregion
}
