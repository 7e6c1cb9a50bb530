/*
 * Adapts an action toolbox item of a pane into an IDE palette tool item. It keeps the pane and
 * item it was built from, takes the item text as name and copies the action id. Only ActionID is
 * added to the base serialized data, so an instance restored by deserialization has no pane or
 * item. Execute and the visibility check build a diagram action context from the active diagram,
 * with $subject set to the diagram reference. Execute then checks the item's action can apply and
 * runs the registered action with the stored id as an undoable action.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;

using Elrevia.Studio.Host;
using Elrevia.Studio.Interop;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.ToolBox;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using System.Collections;
using Elrevia.Together.OpenAPI3.ServiceProvider;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Studio.Together.Impl.Toolbox
{
    /// <summary>
    /// The attribute and the protected constructor taking SerializationInfo let the toolbox service
    /// serialize and restore this item.
    /// </summary>
    [Serializable()]
    public class QUAVABEXToolboxItem : System.Drawing.Design.ToolboxItem, IElreviaToolItem {
        
        private bool enabled = true;
        private string helpName;
        private IToolboxPane pane;
        private IToolboxItem item;
        private string name;

        public string ActionID;

        public QUAVABEXToolboxItem(IToolboxItem item, IToolboxPane pane)
         {
            this.pane = pane;
            this.item = item;
            this.name = item.Text;
            this.ActionID = item.Action.Id;
        }


        /// <summary>
        /// Only base data and ActionID come back here; pane and item stay null, so members that
        /// read them expect an instance made by the public constructor.
        /// </summary>
        protected QUAVABEXToolboxItem(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                this.Deserialize(info, context);
            }

        /// <summary>
        /// Save the QUAVABEXToolboxItem in a SerializationInfo object.
        /// </summary> 
        protected override void Serialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                base.Serialize(info, context);
                // The key "ActionID" must match the one read back in Deserialize.
                info.AddValue("ActionID", ActionID);
            }

        /// <summary>
        /// Restore the QUAVABEXToolboxItem from SerializationInfo object.
        /// </summary> 
        protected override void Deserialize(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            {
                ActionID = (string)info.GetValue("ActionID", typeof(string));
                base.Deserialize(info, context);
            }        

        public bool DrawLargeBitmap(IntPtr hdc)
        {
            return false;
        }

        /// <summary>
        /// Asks the IDE toolbox service to serialize this item into a DataObject, takes its toolbox
        /// serializer entry, writes it to a memory stream and returns the stream's bytes.
        /// </summary>
        public byte[] Serialize()
        {
            IToolboxService srv = ElreviaIDE.GetService(typeof(IToolboxService)) as IToolboxService;
            DataObject obj = srv.SerializeToolboxItem(this) as DataObject;
            ToolboxItemSerializer s = obj.GetData(ToolboxItemSerializer.ElreviaToolboxData) as ToolboxItemSerializer;
            MemoryStream stm = new MemoryStream();
            s.SaveToStream(stm);
            byte[] str = stm.ToArray();
            return str;
        }


        #region IElreviaToolItem Members

        public string IDString
        {
            get 
            {
                // For pane caption "Shapes" and action id "AddNote" this gives "idShapes_AddNote",
                // so the same action in two panes gets two ids.
                return  "id" + pane.Caption + "_" + item.Action.Id;  
            }
        }

        public string HelpName
        {
            get { return this.helpName; }
            set { this.helpName = value; }
        }

        public bool SetCursor()
        {
            return false;
        }

        public void Execute()
        {
            // create the action's context

            IActionContext context = createContext(true);

            // With no active diagram the context is null and Execute does nothing.
            if (context != null) {
               
                // execute the action
                if (item.Action.CanApply(context))
                {
                    // execute the action

                    IAction action = ActionsAccess.ActionRegistry.GetAction(ActionID);
                    Elrevia.Together.InternalAPI.Util.ActionsUtil.ExecuteUndoableAction(action, context);
                }
            }
        }

        private IActionContext  createContext(bool b) {
            IDiagram d = DiagramManagerAccess.Manager.ActiveDiagram;
            IActionContext  context = null;
            if(d !=null){
                context  = ActionsAccess.ContextCreator.CreateDiagramContextForToolbox( d.DiagramReference);
                 // The flag adds the $subject parameter, the active diagram reference, to the
                 // context; both callers pass true.
                 if (b) {
                   // add custom parameters            
                    Hashtable parameters = new Hashtable();
                    // $subject
                    parameters["$subject"] = d.DiagramReference;
                    // add new context parameters
                    ActionsAccess.ContextCreator.AddContextParameters(context,parameters);
                }
            }
            return context;   
        }

        private bool checkConstraints() {
            IActionContext context = createContext(true);       
            // With no active diagram the constraints are not checked, and visibility rests on the
            // other conditions.
            if (context == null) {
                return true;
            }
            return ActionsAccess.ActionRegistry.CheckVisibilityConstraints(
                  item.Action, context);  
        }

        public bool Visible
        {
            get {
                IOTAPaletteServices palette = ((IInteropHostApplication)InteropHostApplication.HostApplication).OTAPaletteServices as IOTAPaletteServices;
                IToolboxManager manager = ActionsAccess.ToolboxManager;
                // The && chain short-circuits: a cleared enabled flag skips building a context,
                // and the palette null check guards ContainsPaletteState.
                return enabled && 
                    checkConstraints() && 
                    palette != null 
                    && palette.ContainsPaletteState("sDiagramDesignerActive")
                    && manager.SelectedPane == pane;
            }
            // Setting only changes the enabled flag; the getter still needs every other condition
            // to hold.
            set { enabled = value; }
        }

        public string Name
        {
            get { return name; }
            set { this.name = value; }
        }

        public string Category
        {
            get { return pane.Caption; }
        }

        public bool DrawSmallBitmap(IntPtr hdc)
        {
            // The image is drawn at the top-left corner of the given device context; true is
            // returned even when there is no image.
            if (item.Image != null) {
                Graphics g = Graphics.FromHdc(hdc);
                g.DrawImage(item.Image, 0, 0);
            }
            return true;
        }

        string IElreviaToolItem.AssemblyName
        {
            get { return this.ToString(); }
        }

        string IElreviaToolItem.TypeName
        {
            get { return this.TypeName.ToString(); }
        }
        #endregion
    }
}
