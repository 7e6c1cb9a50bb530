/*
 * Default editor for a component: Edit gathers the component's properties and opens the one
 * preferred as the component's main event. It puts the component into a fresh selection, then
 * enumerates its properties through GetComponentProperties, which calls ProcessProperty for each
 * one. EditProperty records the first method property it sees and a current choice, ranked
 * ONCREATE over ONCHANGE over ONCHANGED over ONCLICK, with names compared without regard to case.
 * When enumeration ends, the current choice is edited, or else the first method property. Both
 * references are cleared afterwards, so nothing is kept between calls.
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
	public class TDefaultEditor : TComponentEditor, IDefaultEditor, IComponentEditor
	{
		internal IProperty firstMethodProperty;
		internal IProperty currentProperty;
		/// <summary>
		/// Shared with EditProperty as its Continue flag; once it is false, later properties are
		/// skipped and Edit opens nothing.
		/// </summary>
		internal bool isEditing;
		internal void ProcessProperty([In] IProperty prop)
		{
			if (isEditing)
			{
				EditProperty(prop, ref isEditing);
			}
		}
		/// <summary>
		/// Once a higher-ranked name is chosen, lower ones no longer replace it. Example: OnClick
		/// then OnChange gives OnClick first, then OnChange replaces it, because the current name
		/// is not ONCREATE.
		/// </summary>
		protected internal virtual void EditProperty([In] IProperty Prop, ref bool Continue)
		{
			PropertyHolder holder;
			holder.Prop = Prop;
			object methodProperty;
			// Only the first property that supports IMethodProperty is kept as the fallback; later
			// ones do not overwrite it.
			if (firstMethodProperty == null
				&& Elrevia.Vcl.Units.SysUtils.Supports(holder.Prop, typeof(IMethodProperty).TypeHandle, out methodProperty))
			{
				firstMethodProperty = holder.Prop;
			}
			string propName = holder.Prop.GetName();
			string currentName = "";
			// currentName stays empty until a property has been chosen, so the first matching
			// event name is always accepted.
			if (currentProperty != null)
			{
				currentName = currentProperty.GetName();
			}
			if (Elrevia.Vcl.Units.SysUtils.CompareText(propName, "ONCREATE") == 0)
			{
				SetCurrentProperty(ref holder, this);
			}
			else if (Elrevia.Vcl.Units.SysUtils.CompareText(currentName, "ONCREATE") != 0)
			{
				if (Elrevia.Vcl.Units.SysUtils.CompareText(propName, "ONCHANGE") == 0)
				{
					SetCurrentProperty(ref holder, this);
				}
				else if (Elrevia.Vcl.Units.SysUtils.CompareText(currentName, "ONCHANGE") != 0)
				{
					if (Elrevia.Vcl.Units.SysUtils.CompareText(propName, "ONCHANGED") == 0)
					{
						SetCurrentProperty(ref holder, this);
					}
					else if (Elrevia.Vcl.Units.SysUtils.CompareText(currentName, "ONCHANGED") != 0)
					{
						if (Elrevia.Vcl.Units.SysUtils.CompareText(propName, "ONCLICK") == 0)
						{
							SetCurrentProperty(ref holder, this);
						}
					}
				}
			}
		}
		public override void Edit()
		{
			// The selection holds only the edited component, so only its properties are
			// enumerated.
			IDesignerSelections selections = new TDesignerSelections();
			isEditing = true;
			selections.Add(Component);
			firstMethodProperty = null;
			currentProperty = null;
			try
			{
				// ProcessProperty is called once for each property found, and it fills
				// firstMethodProperty and currentProperty.
				Units.DesignEditors.GetComponentProperties(selections, (TTypeKinds)262143, Designer, new TGetPropProc(this.ProcessProperty), null);
				// Skipped when an EditProperty override set Continue to false during enumeration.
				if (isEditing)
				{
					if (currentProperty != null)
					{
						currentProperty.Edit();
					}
					else if (firstMethodProperty != null)
					{
						firstMethodProperty.Edit();
					}
				}
			}
			finally
			{
				firstMethodProperty = null;
				currentProperty = null;
			}
		}
		public TDefaultEditor(Component AComponent, IDesigner ADesigner) : base(AComponent, ADesigner)
		{
		}
		/// <summary>
		/// These overrides only forward to TComponentEditor, so this editor still reports no verbs.
		/// </summary>
		public override void ExecuteVerb(int Index)
		{
			base.ExecuteVerb(Index);
		}
		public override string GetVerb(int Index)
		{
			string result = base.GetVerb(Index);
			return result;
		}
		public override int GetVerbCount()
		{
			int result = base.GetVerbCount();
			return result;
		}
		public override void PrepareItem(int Index, [In] IMenuItem AItem)
		{
			base.PrepareItem(Index, AItem);
		}
		public override void Copy()
		{
			base.Copy();
		}
		/// <summary>
		/// new hides rather than overrides, so a call through a TComponentEditor reference reaches
		/// the base version, which gives the same result.
		/// </summary>
		public new bool IsInInlined()
		{
			bool result = base.IsInInlined();
			return result;
		}
		public new Component GetComponent()
		{
			Component result = base.GetComponent();
			return result;
		}
		public new IDesigner GetDesigner()
		{
			IDesigner result = base.GetDesigner();
			return result;
		}
		/// <summary>
		/// Clears the fallback when it is the same property as the new choice, so the two fields
		/// never hold the same reference after this runs.
		/// </summary>
		private static void SetCurrentProperty([In] ref PropertyHolder holder, [In] TDefaultEditor editor)
		{
			editor.currentProperty = holder.Prop;
			if (editor.firstMethodProperty == editor.currentProperty)
			{
				editor.firstMethodProperty = null;
			}
		}
	}
}
