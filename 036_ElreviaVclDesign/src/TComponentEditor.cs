/*
 * Base component editor that stores the component and designer it was created with and returns
 * them unchanged. It offers no verbs by default, so Edit does nothing until a subclass reports at
 * least one verb, and then Edit runs verb 0.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Interop;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Actions;
using Elrevia.Vcl.Interop;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System;

namespace Elrevia.Vcl.Design {
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public class TComponentEditor : TBaseComponentEditor, IComponentEditor
	{
		/// <summary>
		/// Set once in the constructor and returned as-is by GetComponent and the Component
		/// property.
		/// </summary>
		internal Component editedComponent;
		internal IDesigner componentDesigner;
		public TComponentEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
			editedComponent = AComponent;
			componentDesigner = ADesigner;
		}
		/// <summary>
		/// With the default GetVerbCount of 0 this is a no-op, so a subclass must override
		/// GetVerbCount to make Edit act.
		/// </summary>
		public virtual void Edit()
		{
			if (GetVerbCount() > 0)
			{
				ExecuteVerb(0);
			}
		}
		public virtual void ExecuteVerb(int Index)
		{
		}
		public Component GetComponent()
		{
			Component result = editedComponent;
			return result;
		}
		public IDesigner GetDesigner()
		{
			IDesigner result = componentDesigner;
			return result;
		}
		public virtual string GetVerb(int Index)
		{
			string result = default;
			return result;
		}
		public virtual int GetVerbCount()
		{
			int result = 0;
			return result;
		}
		public bool IsInInlined()
		{
			// Reads the component state flags of the edited component's owner and tests the bit
			// with value 512; the owner is read without a null check.
			bool result = (((int)TComponentHelper.get_ComponentState(TComponentHelper.get_Owner(Component))) & 512) != 0;
			return result;
		}
		public virtual void Copy()
		{
		}
		public virtual void PrepareItem(int Index, [In] IMenuItem AItem)
		{
		}
		[Browsable(false)]
		public Component Component
		{
			get
			{
				Component result = editedComponent;
				return result;
			}
		}
		[Browsable(false)]
		public IDesigner Designer
		{
			get
			{
				IDesigner result = GetDesigner();
				return result;
			}
		}
	}
}
