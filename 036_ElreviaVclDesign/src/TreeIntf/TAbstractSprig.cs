/*
 * Provides the metaclass for TAbstractSprig, derived from TSprig's metaclass with FClassParent set
 * to TSprig's singleton. It overrides the item and parameterless factories so each builds a
 * TAbstractSprig. The TAbstractCollectionSprig and TTransientSprig metaclasses in turn derive from
 * this one.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TAbstractSprig ]
	public partial class TAbstractSprig : TSprig
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : TSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TAbstractSprig).TypeHandle;
				// The parent link matches this metaclass's base type, TSprig.MetaClass.
				this.FClassParent = TSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TAbstractSprig.MetaClass.Instance = new TAbstractSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TAbstractSprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TAbstractSprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TAbstractSprig();
				return result;
			}
		}
	}

	#endregion
}
