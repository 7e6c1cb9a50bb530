/*
 * String constants for the model view actions: one action id, plus resource keys for menu text,
 * toolbar text and tooltips. The structs hold nothing but const fields and act only as name
 * groups.
 */
using System;

namespace Elrevia.Together.ModelView.Actions2
{
	struct ModelViewAction
	{
		public const String REFRESH_MODEL_VIEW = "$refresh_model_view";
	}

	struct ModelViewMenuItemText
	{
		public const String OPEN_DIAGRAM = "mv_menu_text_open_diagram";
		public const String OPEN_SOURCE = "mv_menu_text_open_source";
		public const String SHOW_ELEMENT_ON_DIAGRAM = "mv_menu_text_show_element_on_diagram";
		public const String ADD_AS_SHORTCUT = "mv_menu_text_add_as_shortcut";
		public const String RENAME = "mv_menu_text_rename";
	}

	struct ModelViewToolbar
	{
		public const String REFRESH_MODEL_VIEW = "mv_toolbar_refresh_model_view";
	}

	struct ModelViewToolbarText
	{
		public const String REFRESH_MODEL_VIEW = "mv_toolbar_text_refresh_model_view";
	}
}
