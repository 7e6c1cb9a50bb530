/*
 * Defines the TPropertySprig metaclass, which derives from TPersistentSprig's and is the parent of
 * TCollectionSprig's. The constructor records the type handle and parent singleton. The two
 * overriding factories build a TPropertySprig either from an item or from no arguments.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TPropertySprig ]
	public partial class TPropertySprig : TPersistentSprig
	{
		[ComVisible(false)]
		[CLSCompliant(false)]
		public partial class MetaClass : TPersistentSprig.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TPropertySprig).TypeHandle;
				// This reads TPersistentSprig.MetaClass.Instance at construction time, so a null
				// there would leave FClassParent null.
				this.FClassParent = TPersistentSprig.MetaClass.Instance;
			}
			static MetaClass()
			{
				TPropertySprig.MetaClass.Instance = new TPropertySprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPropertySprig).TypeHandle);
			}
			public override object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TPropertySprig(AItem);
				return result;
			}
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TPropertySprig();
				return result;
			}
		}
	}

	#endregion
}
