using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ImgList;

namespace Elrevia.Vcl.ActnList
{
    /// <summary>
    /// What the action registration hands each registered action class, with the category it was
    /// registered under.
    /// </summary>
    public delegate void TEnumActionProc(string Category, TBasicAction.MetaTBasicAction ActionClass, object Info);

    // The handlers that the design package installs in Unit's registration slots.
    public delegate void __n5282dcb73b7e25acd120ba7d(string CategoryName, TBasicAction.MetaTBasicAction[] AClasses, ClassReference Resource);
    public delegate void __n61fe8b8c67aa6043a72eb7fa(TBasicAction.MetaTBasicAction[] AClasses);
    public delegate void __n7beff57ffbf3c00215af96d5(TEnumActionProc Proc, object Info);
    public delegate TBasicAction __n70abf4b4c7bcb25c2806b24e(Component AOwner, TBasicAction.MetaTBasicAction ActionClass);

    public partial class Unit
    {
        public static __n5282dcb73b7e25acd120ba7d RegisterActionsProc;
        public static __n61fe8b8c67aa6043a72eb7fa UnRegisterActionsProc;
        public static __n7beff57ffbf3c00215af96d5 EnumRegisteredActionsProc;
        public static __n70abf4b4c7bcb25c2806b24e CreateActionProc;
    }

    /// <summary>
    /// A component that holds actions (TContainedAction) in order and gives them its own chance to
    /// handle their execution and update first, through OnExecute and OnUpdate.
    /// </summary>
    public partial class TCustomActionList : Component
    {
        /// <summary>The actions, in list order; each action's Index is its place here.</summary>
        internal TList aew;
        internal TCustomImageList FImages;
        internal TActionListState FState;
        internal TNotifyEvent FOnChange;
        internal TActionEvent FOnExecute;
        internal TActionEvent FOnUpdate;
        internal TNotifyEvent FOnStateChange;

        public TCustomActionList(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            aew = new TList();
        }

        /// <summary>
        /// Appends the action and sets the action's list; an action already in the list is not
        /// added twice.
        /// </summary>
        public void AddAction(TContainedAction Action)
        {
            if (aew.IndexOf(Action) >= 0)
                return;
            aew.Add(Action);
            Action.aev = this;
            TComponentHelper.FreeNotification(Action, this);
            Change();
        }

        public void RemoveAction(TContainedAction Action)
        {
            if (aew.Remove(Action) >= 0)
            {
                Action.aev = null;
                Change();
            }
        }

        protected internal virtual void Change()
        {
            if (FOnChange != null)
                FOnChange(this);
        }

        /// <summary>
        /// The list's OnExecute handler decides; without one, or while the list is suspended, the
        /// action is not handled here.
        /// </summary>
        public virtual bool ExecuteAction(TBasicAction Action)
        {
            bool Handled = false;
            if (FState == TActionListState.asNormal && FOnExecute != null)
                FOnExecute(Action, ref Handled);
            return Handled;
        }

        /// <summary>
        /// As ExecuteAction, through OnUpdate. While the list is suspended its actions are not
        /// updated, so the update counts as handled; asSuspendedEnabled also enables each action
        /// it is asked about.
        /// </summary>
        public virtual bool UpdateAction(TBasicAction Action)
        {
            bool Handled = false;
            if (FState != TActionListState.asNormal)
            {
                if (FState == TActionListState.asSuspendedEnabled && Action is TCustomAction)
                    (Action as TCustomAction).Enabled = true;
                return true;
            }
            if (FOnUpdate != null)
                FOnUpdate(Action, ref Handled);
            return Handled;
        }

        [Browsable(false)]
        public int ActionCount
        {
            get { return aew.Count; }
        }

        [Browsable(false)]
        public TContainedAction this[int Index]
        {
            get { return aew[Index] as TContainedAction; }
        }

        public TCustomImageList Images
        {
            get { return FImages; }
            set
            {
                SetImages(value);
            }
        }

        public TActionListState State
        {
            get { return FState; }
            [param: In]
            set
            {
                if (FState != value)
                {
                    FState = value;
                    if (FOnStateChange != null)
                        FOnStateChange(this);
                }
            }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnChange() { return FOnChange; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnChange(TNotifyEvent Value) { FOnChange = Value; }
        public event TNotifyEvent OnChange
        {
            add { set_OnChange(value); }
            remove { if ((object)get_OnChange() == (object)value) set_OnChange(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnExecute() { return FOnExecute; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnExecute(TActionEvent Value) { FOnExecute = Value; }
        public event TActionEvent OnExecute
        {
            add { set_OnExecute(value); }
            remove { if ((object)get_OnExecute() == (object)value) set_OnExecute(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TNotifyEvent get_OnStateChange() { return FOnStateChange; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnStateChange(TNotifyEvent Value) { FOnStateChange = Value; }
        public event TNotifyEvent OnStateChange
        {
            add { set_OnStateChange(value); }
            remove { if ((object)get_OnStateChange() == (object)value) set_OnStateChange(null); }
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public TActionEvent get_OnUpdate() { return FOnUpdate; }
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void set_OnUpdate(TActionEvent Value) { FOnUpdate = Value; }
        public event TActionEvent OnUpdate
        {
            add { set_OnUpdate(value); }
            remove { if ((object)get_OnUpdate() == (object)value) set_OnUpdate(null); }
        }

        /// <summary>The class reference of TCustomActionList, which TActionList's derives from.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class ni : ClassReference
        {
            public static ni aul = new ni();
            public ni() { FInstanceTypeHandle = typeof(TCustomActionList).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomActionList(AOwner);
            }
        }
    }

    public partial class TActionList
    {
        public partial class MetaClass
        {
            public static TActionList.MetaClass bgv;
        }
    }

    public partial class TContainedAction
    {
        internal TCustomActionList aev;

        /// <summary>The class reference of TContainedAction.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class gi : TBasicAction.MetaTBasicAction
        {
            public static gi cli = new gi();
            public gi() { FInstanceTypeHandle = typeof(TContainedAction).TypeHandle; }
        }
    }
}
