using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Types;

// The drag objects of the ActnMan unit, moved here from the flat set (ActnMan.cs), which stays out.
namespace Elrevia.Vcl.ActnMan
{
    /// <summary>
    /// Drag payload carrying either action instances or action classes; FActionClasses decides
    /// which one the list holds.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TActionDragObject : TActionDragBaseClass, IDisposable
    {
        internal TList FActions;
        /// <summary>
        /// When true, every list entry is a class, and reading one builds a new action through the
        /// designer.
        /// </summary>
        protected internal bool FActionClasses;
        protected internal bool Disposed_;

        static TActionDragObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TActionDragObject()
        {
            this.FActions = new TList();
            this.FActionClasses = false;
        }

        /// <summary>
        /// Frees the list once; later calls do nothing.
        /// </summary>
        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FActions.Free();
                Disposed_ = true;
            }
        }

        internal TContainedAction GetAction(int Index)
        {
            TContainedAction result;
            if (this.FActionClasses)
            {
                // In class mode each read creates a new action, so reading the same index twice
                // gives two distinct objects.
                result = (TContainedAction)Unit.ActionBarDesigner.CreateAction(this.FActions[Index] as TContainedAction.gi);
            }
            else
            {
                result = this.FActions[Index] as TCustomAction;
            }
            return result;
        }

        internal int GetActionCount()
        {
            int result = this.FActions.Count;
            return result;
        }

        public void AddAction(TContainedAction AnAction)
        {
            this.FActions.Add(AnAction);
        }

        public void AddActionClass(TContainedAction.gi AnActionClass)
        {
            this.FActions.Add(AnActionClass);
        }

        [System.ComponentModel.Browsable(false)]
        public int ActionCount
        {
            get
            {
                int result = this.GetActionCount();
                return result;
            }
        }

        [System.Runtime.CompilerServices.IndexerName("Actions"), System.ComponentModel.Browsable(false)]
        public TContainedAction this[int Index]
        {
            get
            {
                TContainedAction result = this.GetAction(Index);
                return result;
            }
        }
    }

    /// <summary>
    /// Shared base for designer drag objects, carrying the manager the drag came from.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TActionDragBaseClass : TDragObject
    {
        internal TCustomActionManager FActionManager;

        static TActionDragBaseClass()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [System.ComponentModel.Browsable(false)]
        public TCustomActionManager ActionManager
        {
            get
            {
                TCustomActionManager result = this.FActionManager;
                return result;
            }
            set
            {
                this.FActionManager = value;
            }
        }
    }

    /// <summary>
    /// Drag object for one existing client item inside a bar.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TActionItemDragObject : TActionDragBaseClass
    {
        internal TActionClientItem FClientItem;

        static TActionItemDragObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        [System.ComponentModel.Browsable(false)]
        public TActionClientItem ClientItem
        {
            get
            {
                TActionClientItem result = this.FClientItem;
                return result;
            }
            set
            {
                this.FClientItem = value;
            }
        }

        protected override void Finished(Object Target, int X, int Y, bool Accepted)
        {
            base.Finished(Target, X, Y, Accepted);
            // Nothing happens when the item has no control or the drop landed on the item's own
            // control.
            if (this.ClientItem.Control != null && object.Equals(Target, this.ClientItem.Control) == false)
            {
                TPoint P = this.ClientItem.Control.ScreenToClient(Elrevia.Vcl.Types.Unit.Point(X, Y));
                // An item dragged out of its control and dropped where no target accepted it is
                // removed from its bar.
                if (this.Dropped && !Accepted && !Elrevia.Vcl.Types.Unit.PtInRect(this.ClientItem.Control.ClientRect, P))
                {
                    this.ClientItem.Free();
                }
                // The designer is told about the change whether or not the item was removed.
                Unit.NotifyDesigner(null);
            }
        }
    }

    /// <summary>
    /// Drag object for a whole action category; the category name is fixed when it is created.
    /// </summary>
    [TUnitName("Elrevia.Vcl.ActnMan")]
    public class TCategoryDragObject : TActionDragObject
    {
        internal string FCategory;

        static TCategoryDragObject()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TCategoryDragObject(string ACategory)
        {
            this.FCategory = ACategory;
        }

        [System.ComponentModel.Browsable(false)]
        public string Category
        {
            get
            {
                string result = this.FCategory;
                return result;
                
            }
        }
    }
}
