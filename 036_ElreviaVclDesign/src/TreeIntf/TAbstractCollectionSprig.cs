/*
 * Defines TAbstractCollectionSprig's metaclass beneath TAbstractSprig's. Counting the parent links
 * the metaclasses set, the class chain runs TAbstractCollectionSprig, TAbstractSprig, TSprig,
 * TInformant. Both factories override inherited ones.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TAbstractCollectionSprig ]
	public partial class TAbstractCollectionSprig : TAbstractSprig
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : TAbstractSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TAbstractCollectionSprig).TypeHandle;
				this.FClassParent = TAbstractSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TAbstractCollectionSprig.MetaClass.Instance = new TAbstractCollectionSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractCollectionSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				// Calling the item factory through a TAbstractSprig.MetaClass reference to this
				// singleton dispatches here and yields a TAbstractCollectionSprig.
				object result = new TAbstractCollectionSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TAbstractCollectionSprig();
				return result;
			}
		}
	}

	#endregion
}
