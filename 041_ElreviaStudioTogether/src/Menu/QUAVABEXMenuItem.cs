/*
 * Describes a menu entry for a Together action that the IDE menu can add relative to a reference
 * point. Each constructor records its name and action ID in a static table shared by all items.
 * Action, Text and Bitmap resolve the action through that table on every read, and Text and Bitmap
 * use a fresh main-menu context for the caption and the image.
 */
using System;
using System.Drawing;
using System.Collections;
using Elrevia.Studio.ToolsAPI;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Studio.Together.Menu
{

	/// <summary>
	/// QUAVABEXMenuItem can represent every Together action as relates in the current context, 
	/// so it can be added dynamically to the QUAVABEX menu
	/// </summary>
    public class QUAVABEXMenuItem
    {
        private string _name;
        private string _actionID;
        private string _reference;
        private OTAMenuItemLocation _location;

        public string Name
        {
            get { return _name; }
        }

        public string Reference
        {
            get { return _reference; }
        }

        public string ActionID
        {
            get { return _actionID; }
        }

        public OTAMenuItemLocation Location
        {
            get { return _location; }
        }

        public string Text
        {
            get {
                // A new main-menu context is created on each read, so every caption lookup asks
                // the action in a fresh context.
                IActionContext actionContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
                return Action.GetUIDescriptor(actionContext).GetUIResourceText(ActionUIResource.MenuCaption);
            }
        }

        public IAction Action
        {
            // Goes through the static table rather than _actionID, so it returns the action for
            // whichever ID was last registered under Name.
            get { return GetActionByName(Name); }
        }

        public Bitmap Bitmap
        {
            get
            {
                IActionContext actionContext = ActionsAccess.ContextCreator.CreateContext(ActionUseArea.InMainMenu);
                return Action.GetUIDescriptor(actionContext).
                    GetUIResourceImage(ActionUIResource.MenuImage) as Bitmap;
            }
        }

        /// <summary>
        /// Item initialization using actionID as item name 
        /// </summary>
        /// <param name="actionID">Together action ID</param>
        /// <param name="reference">Action location in Together menu structure</param>
        public QUAVABEXMenuItem(string actionID, string reference) :
            this(actionID.Trim('$'), actionID, reference)
        {}

        /// <summary>
        /// Defaults the location to otamlAfter.
        /// </summary>
        public QUAVABEXMenuItem(string name, string actionID, string reference) :
            this(name, actionID, reference,
            OTAMenuItemLocation.otamlAfter)
        {}

        public QUAVABEXMenuItem(string name, string actionID, string reference, OTAMenuItemLocation location)
        {
			_name = name;
            _reference = reference;
            _actionID = actionID;
            _location = location;

            // A later item with the same name replaces this mapping, and Action for both items
            // then resolves the newer ID. The two-argument constructor derives the name by
            // trimming '$' from both ends, so "$synchronize_model_view" is registered as
            // "synchronize_model_view".
            nameToAction[name] = actionID;
        }


        private static string GetActionIDByName(String name) {
                // Returns null for a name that was never registered.
                return nameToAction[name] as string;
        }

        public static IAction GetActionByName(string name) {
            return ActionsAccess.ActionRegistry.GetAction(GetActionIDByName(name));
        }

        /// <summary>
        /// Static and shared by all items; entries are never removed.
        /// </summary>
        private static Hashtable nameToAction = new Hashtable();
    }
}
