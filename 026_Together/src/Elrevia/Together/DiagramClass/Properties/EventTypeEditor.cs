/*
 * Type editor that lets the user choose only delegate types.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.DiagramClass.Properties {
	internal class EventTypeEditor : BaseTypeEditor {
		const string TYPE_DELEGATE = "mt:Delegate";
		public EventTypeEditor(Element element)
			: base("$editor.event_type", element, null, "dialog.choose_eventtype.title", "Help.Topic.TypeEditorDialog") {
		}

		/// <summary>
		/// Replaces the base rule entirely: only meta type "mt:Delegate" is selectable, and the
		/// edited element's property is not checked.
		/// </summary>
		protected override bool CanSelectElement(Element element) {
			bool re = false;
			if (element != null) {
				string metaType = element.getMetaInfo().TheMetaType;

				if (TYPE_DELEGATE.Equals(metaType)) {
					re = true;
				}
			}

			return re;
		}
	}
}
