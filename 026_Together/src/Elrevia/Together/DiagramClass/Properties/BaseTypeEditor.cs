/*
 * Lets the user pick a type for a property in a modal chooser and returns the chosen type's fully
 * qualified name. EditValue turns the current name into an element to preselect, opens the nested
 * chooser, and converts the selection back to a name. The chooser asks the editor which elements
 * may be picked, so subclasses narrow the choice by overriding CanSelectElement.
 */
using System;
using System.Windows.Forms;

using Elrevia.Together.InternalAPI.Inspector;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.DiagramClass.Properties {
	internal class BaseTypeEditor : PropertyEditor, IExternalPropertyEditor {
		private Element _element;
		private string _dialogTitleKey;
		private string _helpKeyword;
		private string _propName;
		public BaseTypeEditor(string editorId, Element element, string propName, string dialogTitleKey, String helpKeyword)
			: base(editorId, PropertyEditorType.Modal) {
			_element = element;
			_helpKeyword = helpKeyword;
			_propName = propName;
			_dialogTitleKey = dialogTitleKey;
		}

		public string EditValue(String sValue) {
			IPropertyManagerEx pm = null;
			// Refresh is paused only when the manager supports it, and the finally block turns it
			// back on even if the dialog throws.
			if (PropertyManagerAccess.PropertyManager is IPropertyManagerEx) {
				pm = (IPropertyManagerEx)PropertyManagerAccess.PropertyManager;
				pm.IsRefreshEnabled = false;
			}
			try {
				string re = sValue;
				// A null current value is looked up as an empty string. The result still starts as
				// the original sValue, so Cancel or a null selection hands back exactly what came
				// in, null included.
				string curFQN = (sValue != null ? sValue : string.Empty);
				Element curTypeElem = SciHelperAccess.SciHelper.FindClassByFQName(curFQN, _element);
				TypeChooser dlg = new TypeChooser(this, curTypeElem, this.GetDialogTitle(), _helpKeyword, _element);
				if (dlg.ShowDialog() == DialogResult.OK) {
					Element typeElem = dlg.SelectedElement;
					if (typeElem != null) {
						re = SciHelperAccess.SciHelper.GetElementFQN(typeElem);
					}
				}

				return re;
			}
			finally {
				if (pm != null) {
					pm.IsRefreshEnabled = true;
				}
			}
		}

		protected string GetDialogTitle() {
			return ResManager.CoreResourceProvider().GetString(_dialogTitleKey);
		}

		protected virtual bool CanSelectElement(Element element) {
			bool re = false;
			if (element != null) {
				String fqn = SciHelperAccess.SciHelper.GetElementFQN(element);
				if (fqn != null && fqn.Trim().Length > 0) {
					try {
						// The edited element decides whether the name is acceptable for _propName.
						// A veto counts as not selectable, and so does a null or blank name.
						re = _element.canSetPropertyValue(_propName, fqn);
					}
					catch (VetoException) {
						//do not allow setting of the proposed element as value for the property
					}
				}
			}
			return re;
		}

		#region Private Classes
		private class TypeChooser : ElementChooser {
			private BaseTypeEditor _editor;
			public TypeChooser(BaseTypeEditor editor, Element element, string title, String help, Element anchor)
				: base(title, help, anchor) {
				_editor = editor;
				if (element != null) {
					SetSelection(element.getUniqueName().getID());
				}
			}

			protected override bool CanSelectElement(Element element) {
				return _editor.CanSelectElement(element);
			}
		}
		#endregion
	}
}
