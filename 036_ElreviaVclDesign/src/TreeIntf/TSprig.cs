/*
 * Builds TSprig's metaclass under TInformant's and adds class-level logic besides the factories.
 * PaletteOverTo tests AClass against a parent sprig, using the class-typed property whose name
 * ParentProperty returns. ParentProperty is virtual, so a derived metaclass can supply another
 * name.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.ComponentDesigner;

namespace Elrevia.Vcl.Design.TreeIntf
{
	#region [ Elrevia.Vcl.Design.TreeIntf.TSprig ]
	public partial class TSprig : TInformant
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class MetaClass : TInformant.MetaClass
		{
			public MetaClass()
				: base()
			{
				this.FInstanceTypeHandle = typeof(TSprig).TypeHandle;
				this.FClassParent = TInformant.MetaClass.Instance;
			}
		
			static MetaClass()
			{
				TSprig.MetaClass.Instance = new TSprig.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TSprig).TypeHandle);
			}
		
			public virtual object __n44d8890f883820620ec58307(MarshalByRefObject AItem)
			{
				object result = new TSprig(AItem);
				return result;
			}
		
			public virtual bool PaletteOverTo(TSprig AParent, [TAliasType(typeof(TClass))] ClassReference AClass)
			{
				bool result = false;
				System.Reflection.MemberInfo vvv;
				// The base ParentProperty returns the same literal it is compared with here, so
				// unless a derived metaclass overrides it, the method returns false straight away.
				if ((Elrevia.Delphi.Units.System.CompareStr(ParentProperty(), "") != 0))
				{
					vvv = Elrevia.Vcl.TypInfo.Unit.GetPropInfo(TObjectHelper.ClassInfo(AClass), ParentProperty(), Elrevia.Vcl.TypInfo.TTypeKinds.tkClass);
					if ((vvv != null))
					{
						// The result is true when AParent is a TRootSprig, or when AParent.Item is
						// an instance of the property's class type. For example, a non-root parent
						// whose Item fails IsInstanceOfType gives false, and a null property
						// lookup also leaves the result false.
						result = ((!(AParent is TRootSprig) && !Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Vcl.TypInfo.TPropInfoHelper.PropType(vvv)).ClassType().InstanceType().IsInstanceOfType(AParent.Item)) ? 0 : 1) != 0;
					}
				}
				return result;
			}

			public virtual string ParentProperty()
			{
				string result = "";
				return result;
			}
		
			public override object __n44d8890f883820620ec58307()
			{
				object result = new TSprig();
				return result;
			}
		
		}
		
	}

	#endregion
}
