/*
 * Builds and registers the diagram editor's menu actions: named action groups, the action objects
 * themselves, and lists of element kinds tied to action ids. The constructor runs three passes in
 * a fixed order (groups, then actions, then action infos), all through methods inherited from
 * ActionExtensionProvider. Each Create method fills an ActionUIDescriptor with a group name, a
 * number, an optional key combination and resource text or images. It then wraps that descriptor
 * in an ActionInitializer carrying an action id and the menus it shows in, and passes it to a
 * concrete action class. The static string arrays at the end are attached to action ids through
 * ActionInfo entries, and several names point at the same array instance.
 */
using System.Windows.Forms;
using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Resources;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

namespace Elrevia.Together.Diagram.Basics.Actions
{
	/// <summary>
	/// Every group, action and info is registered from the constructor, so an instance is fully
	/// populated as soon as it is built.
	/// </summary>
	internal class DiagramActionsExtensionProvider : ActionExtensionProvider
	{
		/// <summary>
		/// The group string goes unchanged to the base constructor before any Init method runs.
		/// Groups are added first, so every group name a descriptor uses is already registered when
		/// its action is added. Infos come last and refer to actions by id string, e.g. "$cut".
		/// </summary>
		public DiagramActionsExtensionProvider(string group) : base(group)
		{
			InitActionGroups();
			InitActions();
			InitActionInfos();
		}

		#region Initialisation

		/// <summary>
		/// The order of these calls sets the order of registration. Where an item sits inside its
		/// menu group is carried separately, by the number given to its ActionUIDescriptor.
		/// </summary>
		private void InitActions()
		{
			// Cut, copy, paste and delete take their captions and images from the core resource
			// provider, not from ResProvider; see the simple actions region.
			AddAction(CreateCutAction());
			AddAction(CreateCopyAction());
			AddAction(CreatePasteAction());
			AddAction(CreateDeleteAction());
			AddAction(CreateRenameElementAction());
			AddAction(CreateRenameDiagramAction());


			// These five all sit in "$diagram.basic.layout", numbered 10 for full layout, 11 for
			// printing, 12 for partial, 13 for inner substructure and 14 for arrange links.
			AddAction(CreateArrangeLinksAction());
			AddAction(CreatePartialLayoutAction());
			AddAction(CreateLayoutInnerSubstructureAction());
			AddAction(CreateFullLayoutAction());
			AddAction(CreateFullLayoutForPrintingAction());

			// Route-all-links lives in the layout group at number 20, while the selected-links and
			// single-link actions are placed in "$diagram.basic.view" at 21 and 22.
			AddAction(CreateRouteAllLinksAction());
			AddAction(CreateRouteSelLinksAction());
			AddAction(CreateRouteLinkAction());

			// Both size optimisation actions carry the same group, "$diagram.basic.layout", and
			// the same number, 30.
			AddAction(CreateOptimizeAllSizeAction());
			AddAction(CreateOptimizeSelectedSizeAction());

			// Hide and show/hide are in "$diagram.basic.view" at 40 and 50, after the routing
			// entries of that group.
			AddAction(CreateHideAction());
			AddAction(CreateShowHideAction());

			// view
			AddAction(CreateZoomIn());
			// The four zoom actions are bound to numpad keys: Add, Subtract, Divide and Multiply,
			// which are 107, 109, 111 and 106 in the Keys enum.
			AddAction(CreateZoomOut());
			AddAction(CreateZoomActual());
			AddAction(CreateZoomFit());

			// Bound to F5 (116) and the only action placed in "$diagram.basic.update".
			AddAction(CreateUpdateDiagramAction());

			// Delete-from-view and delete-link-point share Keys.Delete (46) with the plain delete
			// action; their "$edit" numbers are 45, 47 and 40.
			AddAction(CreateDeleteFromViewAction());
			AddAction(CreateDeleteLinkPointAction());
			AddAction(CreatePasteShortcutAction());
			AddAction(CreateSelectInModelViewAction());
			AddAction(CreateNavigateToElementAction());

			// Select-all uses "$edit" number 50, the same number as both rename actions.
			AddAction(CreateSelectAllAction());

			// Registered left, right, top, bottom, center x, center y, but numbered 40, 30, 10,
			// 20, 50, 60 in "$diagram.basic.alignment".
			AddAction(CreateAlignLeft());
			AddAction(CreateAlignRight());
			AddAction(CreateAlignTop());
			AddAction(CreateAlignBottom());
			AddAction(CreateAlignMiddleX());
			AddAction(CreateAlignMiddleY());

			// The only action whose subject names are set directly on its initializer rather than
			// through an ActionInfo entry.
			AddAction(CreateAddNewDiagramAction());

			// Find is built with a group and number only; it sets no caption, description or
			// image.
			AddAction(CreateFindAction());
		    
		}

		/// <summary>
		/// Pairs action ids with the subject arrays declared at the end. Most ids here are the same
		/// strings passed to an ActionInitializer in a Create method, e.g. "$align_left" in
		/// CreateAlignLeft.
		/// </summary>
		private void InitActionInfos()
		{
			// Entries down to "$select_element_in_model_view" pass null as a third argument; the
			// later ones use the two-argument form.
			AddActionInfo(new ActionInfo("$cut", NeededSubjectsForCut, null));
			AddActionInfo(new ActionInfo("$copy", NeededSubjectsForCopy, null));
			AddActionInfo(new ActionInfo("$copy", NeededSubjectsForCopy, null));
			AddActionInfo(new ActionInfo("$delete", NeededSubjectsForDelete, null));
			AddActionInfo(new ActionInfo("$delete_from_view", NeededSubjectsForDeleteFromView, null));

			AddActionInfo(new ActionInfo("$add_as_shortcut", NeededSubjectsForPasteShortcut, null));
			AddActionInfo(new ActionInfo("$show_elements_on_diagram", NeededSubjectsForShowElementsOnDiagram, null));

			// All six alignment ids share one array, so each accepts exactly "Object" and "Note".
			AddActionInfo(new ActionInfo("$align_left", NeededSubjectsForAlign , null));
			AddActionInfo(new ActionInfo("$align_right", NeededSubjectsForAlign, null));
			AddActionInfo(new ActionInfo("$align_top", NeededSubjectsForAlign, null));
			AddActionInfo(new ActionInfo("$align_bottom", NeededSubjectsForAlign, null));
			AddActionInfo(new ActionInfo("$align_center_x", NeededSubjectsForAlign, null));
			AddActionInfo(new ActionInfo("$align_center_y", NeededSubjectsForAlign, null));

			// Both arrays here are aliases of NeededSubjectsForAlign, so these actions also accept
			// only "Object" and "Note".
			AddActionInfo(new ActionInfo("$do_partial_layout", NeededSubjectsForPartialLayout, null));
			AddActionInfo(new ActionInfo("$layout_inner_substructure", NeededSubjectsForLayoutInnerSubstructure, null));
			AddActionInfo(new ActionInfo("$select_element_in_model_view", NeededSubjectsForSelectInModelView, null));
			// Uses the 22-name node list, which holds the same names as the route-selected-links
			// list in a different order.
			AddActionInfo(new ActionInfo("$optimize_selected_size", neededSubjectsForOptimizeSelectedSize));
			AddActionInfo(new ActionInfo("$do_route_sel_links", NeededSubjectsForRouteSelLinks));
			// Route-link and delete-link-point share the 13 link kinds in
			// NeededSubjectsForRouteLink.
			AddActionInfo(new ActionInfo("$do_route_link", NeededSubjectsForRouteLink));
			AddActionInfo(new ActionInfo("$delete_link_point", NeededSubjectsForRouteLink));

			// Both arrays are aliases of NeededSubjectsForDelete: "Object", "Note", "Note Link"
			// and "rc:design:DependencyLink".
			AddActionInfo(new ActionInfo("$hide", NeededSubjectsForHide));
			AddActionInfo(new ActionInfo("$show_hide", NeededSubjectsForExpandOrCollapse));
		}

		
		/// <summary>
		/// Every group name used as the first argument of a descriptor in this class is registered
		/// here. Some, such as "$export" or "$diagram.basic.note", are not used by any action built
		/// in this file.
		/// </summary>
		private void InitActionGroups()
		{
			AddActionGroup(new ActionGroup("$default", 30));
			AddActionGroup(new ActionGroup("$create", 8));
			AddActionGroup(new ActionGroup("$edit", 15));
			AddActionGroup(new ActionGroup("$wizards", 5));
			AddActionGroup(new ActionGroup("$export", 35));

			AddActionGroup(new ActionGroup("$select", 55));

			AddActionGroup(new ActionGroup("$source_navigation", 10));

			// Four constructor forms appear: name and number; name, number, true and caption;
			// name, number and a parent group name; and all five together. Captions are looked up
			// from ResProvider once, when the group is built.
			AddActionGroup(new ActionGroup("$go_to_definition", 10, true, ResProvider.GetString("menu_text_goto_definition")));
			AddActionGroup(new ActionGroup("$go_to_declaration", 10, true, ResProvider.GetString("menu_text_goto_declaration")));
			AddActionGroup(new ActionGroup("$diagram.basic.insert", 3));
			AddActionGroup(new ActionGroup("$diagram.basic.add", 6, true, ResProvider.GetString("menu_text_create_new")));
			// The trailing string names "$diagram.basic.add", registered just above; the next
			// three groups name it the same way.
			AddActionGroup(new ActionGroup("$diagram.basic.create_new", 1, "$diagram.basic.add"));
			AddActionGroup(new ActionGroup("$diagram.basic.create_diagram", 2, "$diagram.basic.add"));
			AddActionGroup(new ActionGroup("$diagram.basic.create_other_diagram", 3, "$diagram.basic.add"));
			AddActionGroup(new ActionGroup("$diagram.elements", 4, "$diagram.basic.add"));

			AddActionGroup(new ActionGroup("$diagram.basic.view", 33));
			// Zoom, layout, alignment and update name "$diagram.basic.view" as their parent, which
			// is added on the line before them.
			AddActionGroup(new ActionGroup("$diagram.basic.zoom", 30, true, ResProvider.GetString("menu_text_zoom"), "$diagram.basic.view"));
			AddActionGroup(new ActionGroup("$diagram.basic.layout", 20, true, ResProvider.GetString("menu_text_layout"), "$diagram.basic.view"));
			AddActionGroup(new ActionGroup("$diagram.basic.alignment", 21, true, ResProvider.GetString("menu_text_alignment"), "$diagram.basic.view"));
			AddActionGroup(new ActionGroup("$diagram.basic.update", 35, "$diagram.basic.view"));

			AddActionGroup(new ActionGroup("$diagram.basic.note", 100));

			AddActionGroup(new ActionGroup("$diagram.basic.link", 38));
			// Names "$diagram.basic.link", added just above; the next group uses the largest
			// number in the list, 10000.
			AddActionGroup(new ActionGroup("$diagram.basic.link_type", 1, true, ResProvider.GetString("menu_text_link_type"), "$diagram.basic.link"));
			AddActionGroup(new ActionGroup("$diagram.basic.properties", 10000));
		}

		/// <summary>
		/// Shares caption, description, group "$edit", number 50 and F2 (113) with
		/// CreateRenameDiagramAction. This one is also shown in the model view context menu. Like
		/// the simple edit actions, it uses the initializer constructor without an ActionKind.
		/// </summary>
		private IAction CreateRenameElementAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 50, (int)Keys.F2);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_rename", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_rename_description", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$rename_element", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);
            
			return new RenameAction(initializer);
		}

		/// <summary>
		/// Differs from the element rename only in id, action class and the missing model view
		/// context menu area.
		/// </summary>
		private IAction CreateRenameDiagramAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 50, (int)Keys.F2);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_rename", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_rename_description", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$rename_diagram", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
            
			return new RenameDiagramAction(initializer);
		}

		/// <summary>
		/// The layout actions numbered 10 to 14 all use the "mn_layout" small image and are added
		/// to the diagram context menu only.
		/// </summary>
		private IAction CreateFullLayoutAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 10);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_full_layout", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_full_layout", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_full_layout", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_layout", ResProvider);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			return new FullLayoutAction(initializer);
		}

		/// <summary>
		/// Same group and image as full layout, at number 11 with its own caption and description
		/// keys.
		/// </summary>
		private IAction CreateFullLayoutForPrintingAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 11);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_full_layout_for_printing", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_full_layout_for_printing", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_full_layout_for_printing", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_layout", ResProvider);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			return new FullLayoutForPrintingAction(initializer);
		}

		/// <summary>
		/// Reuses the partial layout description key, "action_description_text_do_partial_layout",
		/// with its own caption and number 14.
		/// </summary>
		private IAction CreateArrangeLinksAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 14);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_arrange_links", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$arrange_links", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_partial_layout", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_layout", ResProvider);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			return new ArrangeLinksAction(initializer);			
		}

		/// <summary>
		/// Its subject list comes from the "$do_partial_layout" ActionInfo, an alias of the
		/// alignment array.
		/// </summary>
		private IAction CreatePartialLayoutAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 12);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_partial_layout", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_partial_layout", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_partial_layout", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_layout", ResProvider);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			return new PartialLayoutAction(initializer);
		}

		/// <summary>
		/// Its subject list comes from the "$layout_inner_substructure" ActionInfo, also an alias
		/// of the alignment array.
		/// </summary>
		private IAction CreateLayoutInnerSubstructureAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 13);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_layout_inner_substructure", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$layout_inner_substructure", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_layout_inner_substructure", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_layout", ResProvider);

			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			return new LayoutInnerSubstructureAction(initializer);
		}

		/// <summary>
		/// No image is set; its subject list is the 22-name node array attached through
		/// "$optimize_selected_size".
		/// </summary>
		private IAction CreateOptimizeSelectedSizeAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 30);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_optimize_selected_size", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_optimize_selected_size", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$optimize_selected_size",
				ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new OptimizeSelectedSizeAction(initializer);
		}

		
		/// <summary>
		/// No subject array is attached to "$do_route_all_links" in InitActionInfos.
		/// </summary>
		private IAction CreateRouteAllLinksAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 20);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_route_all_links", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_route_all_links", ActionKind.Universal, displayDescr);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_route_all_links", ResProvider);
            
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new RouteAllLinksAction(initializer);
		}

		/// <summary>
		/// Placed in the view group rather than the layout group, at number 21; subjects come from
		/// NeededSubjectsForRouteSelLinks.
		/// </summary>
		private IAction CreateRouteSelLinksAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.view", 21);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_route_sel_links", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_route_sel_links", ResProvider);
            
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_route_sel_links",
				ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new RouteSelLinksAction(initializer);
		}

		/// <summary>
		/// Built with id "$do_route_link" but with the same RouteSelLinksAction class as the
		/// selected-links action. The two differ in id, caption, number 22 and the subject list
		/// attached by id: link kinds here, node kinds there.
		/// </summary>
		private IAction CreateRouteLinkAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.view", 22);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_do_route_link", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_do_route_link", ResProvider);
            
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$do_route_link",
				ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new RouteSelLinksAction(initializer);
		}

		/// <summary>
		/// Same group and number as the selected-size action, 30, with its own id and resource
		/// keys.
		/// </summary>
		private IAction CreateOptimizeAllSizeAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.layout", 30);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_optimize_all_size", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_optimize_all_size", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$optimize_all_size", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new OptimizeAllSizeAction(initializer);
		}


		/// <summary>
		/// Subjects for "$hide" come from NeededSubjectsForHide, an alias of the delete array.
		/// </summary>
		private IAction CreateHideAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.view", 40);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_hide", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_hide", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$hide", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new HideAction(initializer);
		}


		/// <summary>
		/// Subjects for "$show_hide" come from NeededSubjectsForExpandOrCollapse, another alias of
		/// the delete array.
		/// </summary>
		private IAction CreateShowHideAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.view", 50);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_show_hide", ResProvider);
            displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_show_hide", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$show_hide", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new ShowHideAction(initializer);
		}
		


		/// <summary>
		/// Keys.Add (107) is the numpad plus key; number 10 puts it first of the four zoom entries.
		/// </summary>
		private IAction CreateZoomIn()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.zoom", 10, (int)Keys.Add);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_zoom_in", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_zoom_in", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$zoom_in", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new ZoomInAction(initializer);
		}

		/// <summary>
		/// Keys.Subtract (109) is the numpad minus key, at number 20.
		/// </summary>
		private IAction CreateZoomOut()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.zoom", 20, (int)Keys.Subtract);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_zoom_out", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_zoom_out", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$zoom_out", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new ZoomOutAction(initializer);
		}

		/// <summary>
		/// Keys.Divide (111), number 30; the action id is "$to_actual_size", not a zoom name.
		/// </summary>
		private IAction CreateZoomActual()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.zoom", 30, (int)Keys.Divide);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_to_actual_size", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_to_actual_size", ResProvider);
            
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$to_actual_size",
				ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new SetActualSizeAction(initializer);
		}

		/// <summary>
		/// Keys.Multiply (106), number 40; the action id is "$fit_in_window".
		/// </summary>
		private IAction CreateZoomFit()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.zoom", 40, (int)Keys.Multiply);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_fit_in_window", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_fit_in_window", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$fit_in_window", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new FitInWindowAction(initializer);
		}


		/// <summary>
		/// F5 is 116 in the Keys enum; the action appears in the diagram context menu only.
		/// </summary>
		private IAction CreateUpdateDiagramAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$diagram.basic.update", 10, (int)Keys.F5);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_update_diagram", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_update_diagram", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$update_diagram", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new UpdateDiagramAction(initializer);
		}


		/// <summary>
		/// Shown in both the diagram context menu and the main menu; its subjects are an alias of
		/// the cut array, "Object" and "Note".
		/// </summary>
		private IAction CreateDeleteFromViewAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 45, (int)Keys.Delete);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_delete_from_view", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_delete_from_view", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$delete_from_view", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			

			return new DeleteFromViewAction(initializer);
		}

		/// <summary>
		/// Same Delete key as the two other delete actions, at "$edit" number 47, context menu
		/// only.
		/// </summary>
		private IAction CreateDeleteLinkPointAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 47, (int)Keys.Delete);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_delete_link_point", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_delete_link_point", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$delete_link_point", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new DeleteLinkPointAction(initializer);
		}

		/// <summary>
		/// No shortcut key; number 35 places it between paste at 30 and delete at 40 in "$edit".
		/// </summary>
		private IAction CreatePasteShortcutAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 35);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_paste_shortcut", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_paste_shortcut", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$paste_shortcut", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			

			return new PasteShortcutAction(initializer);
		}

		/// <summary>
		/// One of two actions in "$source_navigation"; it also sets the
		/// "menu_synchronize_model_view" small image.
		/// </summary>
		private IAction CreateSelectInModelViewAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$source_navigation", 4);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_select_in_model_view", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "menu_synchronize_model_view",
				ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_select_in_model_view", ResProvider);

			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer(
				"$select_element_in_model_view", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new SelectInModelViewAction(initializer);
		}

		/// <summary>
		/// Sets a caption only, no description or image, and is added to both the context menu and
		/// the main menu.
		/// </summary>
		private IAction CreateNavigateToElementAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$source_navigation", 5);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_navigate_to_element", ResProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$navigate_to_element",
				ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			

			return new NavigateToElementAction(initializer);
		}

		/// <summary>
		/// Keys.Control is 0x20000 and Keys.A is 65, so the bound value is 131072 + 65 = 131137.
		/// </summary>
		private IAction CreateSelectAllAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 50, (int)(Keys.Control | Keys.A));
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_select_all", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_select_all", ResProvider);
           
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$select_all", ActionKind.Universal, displayDescr);
			
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			

			return new SelectAllAction(initializer);
		}


		

		/// <summary>
		/// Ctrl+Shift+D packs to 131072 + 65536 + 68 = 196676. Subjects "Project", "rc:Namespace"
		/// and "Package Diagram" are added straight to the initializer, and no ActionInfo uses
		/// "$add_new_diagram".
		/// </summary>
		private IAction CreateAddNewDiagramAction()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.create_other_diagram",60,(int)(Keys.Control | Keys.Shift | Keys.D));
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_add_new_diagram", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "tp_project16", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_text_add_new_diagram",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$add_new_diagram",ActionKind.Universal,displayDescr);

			init.UseAreas.Add(ActionUseArea.InMainMenu);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

			init.Subjects.Add("Project");
			init.Subjects.Add("rc:Namespace");
			init.Subjects.Add("Package Diagram");

				
			return  new AddNewDiagramAction(init);
		}


		/// <summary>
		/// Number 40 in the alignment group; subjects come from the shared alignment array by id
		/// "$align_left".
		/// </summary>
		private IAction CreateAlignLeft()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 40);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_left", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_left",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_left",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

				
			return  new AlignLeftAction(init);
		}

		/// <summary>
		/// Number 30, so it comes before align left when the group is ordered by number.
		/// </summary>
		private IAction CreateAlignRight()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 30);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_right", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_right",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_right",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

				
			return  new AlignRightAction(init);
		}

		/// <summary>
		/// Number 10, the lowest in "$diagram.basic.alignment".
		/// </summary>
		private IAction CreateAlignTop()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 10);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_top", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_top",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_top",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

				
			return  new AlignTopAction(init);
		}

		/// <summary>
		/// Number 20, between top and right.
		/// </summary>
		private IAction CreateAlignBottom()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 20);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_bottom", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_bottom",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_bottom",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);

				
			return  new AlignBottomAction(init);
		}

		/// <summary>
		/// The id and resource keys say center x while the factory is named MiddleX; the id
		/// "$align_center_x" is what the ActionInfo matches.
		/// </summary>
		private IAction CreateAlignMiddleX()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 50);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_centerx", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_centerx",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_center_x",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
				
			return  new AlignCenterXAction(init);
		}

		/// <summary>
		/// Number 60, the highest in the alignment group; id "$align_center_y".
		/// </summary>
		private IAction CreateAlignMiddleY()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$diagram.basic.alignment", 60);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_align_centery", ResProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "action_description_align_centery",ResProvider);
			AbstractAction.ActionInitializer init = new AbstractAction.ActionInitializer("$align_center_y",ActionKind.Universal,displayDescr);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
				
			return  new AlignCenterYAction(init);
		}		

		/// <summary>
		/// Number 1000 places it after every other "$edit" entry built here; it is added to the
		/// main menu only.
		/// </summary>
		private IAction CreateFindAction()
		{
			ActionUIDescriptor displayDescr = new ActionUIDescriptor("$edit", 1000);
			AbstractAction.ActionInitializer init =
				new AbstractAction.ActionInitializer("$find", displayDescr);
			init.UseAreas.Add(ActionUseArea.InMainMenu);
			return new FindAction(init);
		}	
		#endregion

		#region simple actions
		/// <summary>
		/// Keys.Control (131072) plus Keys.X (88) gives the bound value 131160. Caption and image
		/// come from CoreResourceProvider.
		/// </summary>
		private IAction CreateCutAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 10, (int)(Keys.Control | Keys.X));
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_cut", CoreResourceProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_cut", CoreResourceProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$cut", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			

			return new CutAction(initializer);
		}

		/// <summary>
		/// Ctrl+C packs to 131072 + 67 = 131139; subjects are the cut array itself through an
		/// alias.
		/// </summary>
		private IAction CreateCopyAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 20, (int)(Keys.Control | Keys.C));
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_copy", CoreResourceProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_copy", CoreResourceProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$copy", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			

			return new CopyAction(initializer);
		}

		/// <summary>
		/// Ctrl+V packs to 131072 + 86 = 131158. Caption and image come from the core provider, but
		/// the description key "Paste.Description" is read from ResProvider.
		/// </summary>
		private IAction CreatePasteAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 30, (int)(Keys.Control | Keys.V));
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_paste", CoreResourceProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "Paste.Description", ResProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_paste", CoreResourceProvider);
			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$paste", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);

			return new PasteAction(initializer);
		}

		/// <summary>
		/// Unlike cut, copy and paste, it is also shown in the model view context menu. Its
		/// description comes from ResProvider under "Delete.Description".
		/// </summary>
		private IAction CreateDeleteAction()
		{
			ActionUIDescriptor displayDescr =
				new ActionUIDescriptor("$edit", 40, (int)Keys.Delete);
			displayDescr.SetUIResourceText(ActionUIResource.MenuCaption, "menu_text_delete", CoreResourceProvider);
			displayDescr.SetUIResourceImage(ActionUIResource.SmallImage, "mn_delete", CoreResourceProvider);
			displayDescr.SetUIResourceText(ActionUIResource.Description, "Delete.Description", ResProvider);

			AbstractAction.ActionInitializer initializer = new AbstractAction.ActionInitializer("$delete", displayDescr);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InModelViewContextMenu);


			return new DeleteAction(initializer);
		}


		/// <summary>
		/// Calls ResManager.CoreResourceProvider() on every access, so each Set call in this region
		/// does its own lookup. It is protected, so derived classes can reach it too.
		/// </summary>
		protected IResProvider CoreResourceProvider
		{
			get { return ResManager.CoreResourceProvider(); }
		}
		#endregion

		#region arrays for needed IdentityEntries
		/// <summary>
		/// Static initializers run in textual order, so an alias such as NeededSubjectsForCopy must
		/// stay below the array it refers to; moved above, it would read null. Aliases share one
		/// instance, so changing an element through any name changes it for all of them.
		/// </summary>
		private static string[] NeededSubjectsForCut = new string[] { "Object", "Note" };
		private static string[] NeededSubjectsForCopy = NeededSubjectsForCut;
		private static string[] NeededSubjectsForDeleteFromView = NeededSubjectsForCut;

		/// <summary>
		/// Holds 22 node kinds for "$optimize_selected_size"; it has the same members as
		/// NeededSubjectsForRouteSelLinks but is a separate array.
		/// </summary>
		private static string[] neededSubjectsForOptimizeSelectedSize = new string[]{
			"Activity",
			"Actor",
			"rc:Namespace",
			"rc:Class",
			"rc:Interface",
			"rc:Struct",
			"rc:Enum",
			"rc:Delegate",
			"Component",
			"Decision",
			"Synchronization Bar",
			"History",
			"Node",
			"Note",
			"Object",
			"Signal Receipt",
			"Signal Sending",
			"State",
			"Subsystem",
			"Swimlane",
			"System Boundary",
			"Use Case"};
			
		/// <summary>
		/// Four names, reached as well through five aliases below: the all-size, show-elements,
		/// hide, expand-or-collapse and select-in-model-view arrays.
		/// </summary>
		private static string[] NeededSubjectsForDelete = new string[]{
			"Object",
			"Note",
			"Note Link", 
			"rc:design:DependencyLink"};
			

		/// <summary>
		/// Used by all six alignment infos and, through aliases, by partial layout and inner
		/// substructure layout.
		/// </summary>
		private static string[] NeededSubjectsForAlign = new string[]
			{
				"Object", "Note"
			};

		private static string[] NeededSubjectsForPartialLayout = NeededSubjectsForAlign;

		private static string[] NeededSubjectsForLayoutInnerSubstructure = NeededSubjectsForAlign;

		/// <summary>
		/// Same contents as the cut array but a separate instance, so edits to one do not reach the
		/// other.
		/// </summary>
		private static string[] NeededSubjectsForPasteShortcut = new string[] { "Object", "Note" };
		
		private static string[] neededSubjectsForOptimizeAllSize = NeededSubjectsForDelete;

		private static string[] NeededSubjectsForShowElementsOnDiagram = NeededSubjectsForDelete;
		private static string[] NeededSubjectsForHide = NeededSubjectsForDelete;
		private static string[] NeededSubjectsForExpandOrCollapse = NeededSubjectsForDelete;
		private static string[] NeededSubjectsForSelectInModelView = NeededSubjectsForDelete;

		/// <summary>
		/// Node kinds for "$do_route_sel_links"; the 22 names match the selected-size list apart
		/// from order.
		/// </summary>
		private static string[] NeededSubjectsForRouteSelLinks = new string[]{
			"rc:Namespace",
			"rc:Class",
			"rc:Interface",
			"rc:Struct",
			"rc:Enum",
			"rc:Delegate",
			"Activity",
			"Actor",
			"Component",
			"Decision",
			"Synchronization Bar",
			"History",
			"Node",
			"Note",
			"Object",
			"Signal Receipt",
			"Signal Sending",
			"State",
			"Subsystem",
			"Swimlane",
			"System Boundary",
			"Use Case"};

		/// <summary>
		/// The 13 link kinds accepted by "$do_route_link" and "$delete_link_point".
		/// </summary>
		private static string[] NeededSubjectsForRouteLink = new string[]{
			"rc:design:AssociationLink", 
			"Collaboration Link", 
			"rc:design:DependencyLink", 
			"Extends Link", 
			"rc:design:GeneralizationLink", 
			"rc:design:ImplementationLink", 
			"Includes Link", 
			"Note Link", 
			"Object Flow", 
			"DesignPatternLink", 
			"Supports Link", 
			"Transition",
			"ConstraintLink"
								 };
		#endregion

		
	}
}
