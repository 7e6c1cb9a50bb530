/*
 * Implements an action that can belong to an action list and keeps its position, category and
 * parent link in step with that list. Membership changes go through SetActionList, which asks the
 * old list to remove the action and the new list to add it. Execute and Update try the owning list
 * first, then the application, then the base class, and finally the application's DispatchAction.
 * During streaming, ReadState and SetParentComponent attach the action to a parent list, and
 * GetParentComponent and HasParent then report that list as the parent.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;


namespace Elrevia.Vcl.ActnList 
{
    public partial class TContainedAction : TBasicAction
    {
        /// <summary>
        /// Returns the action's position in its list's aew collection, or -1 when it has no list;
        /// SetIndex uses the -1 to skip reordering.
        /// </summary>
        internal int GetIndex()
        {
            if (null != ActionList)
                return ActionList.aew.IndexOf(this);
            else
                return -1;
        }

        internal bool IsCategoryStored()
        {
            return true;
        }

        /// <summary>
        /// Stores the value and notifies the owning list only when CompareStr reports a difference,
        /// so assigning the same category calls no Change.
        /// </summary>
        internal void SetCategory([In] string Value)
        {
            if (Elrevia.Delphi.Units.System.CompareStr(Value, Category) != 0)
            {
                FCategory = Value;
                if (null != ActionList)
                    ActionList.Change();
            }
        }

        /// <summary>
        /// Moves the action by deleting it and reinserting it at the clamped target. For example,
        /// with 3 actions a value of 7 becomes 2 and -1 becomes 0. Nothing happens when the action
        /// has no list or is already at that position.
        /// </summary>
        internal void SetIndex(int Value)
        {
            int CurIndex = GetIndex();
            if (CurIndex >= 0)
            {
                int Count = ActionList.aew.Count;
                if (Value < 0)
                    Value = 0;
                if (Value >= Count)
                    Value = Count - 1;
                if (Value != CurIndex)
                {
                    ActionList.aew.Delete(CurIndex);
                    ActionList.aew.Insert(Value,this);
                }
            }
        }

        /// <summary>
        /// Never writes aev, which the getter reads, so the result comes from the list's
        /// RemoveAction and AddAction calls; passing null only detaches.
        /// </summary>
        internal void SetActionList(TCustomActionList AActionList)
        {
            if (!object.Equals(AActionList, ActionList))
            {
                if (null != ActionList)
                    ActionList.RemoveAction(this);
                if (null != AActionList)
                    AActionList.AddAction(this);
            }
        }

        /// <summary>
        /// The || chain stops at the first handler that returns true, so later handlers are not
        /// consulted once one accepts the action.
        /// </summary>
        public override bool Execute()
        {
            bool result = (null != ActionList && ActionList.ExecuteAction(this) ||
                Elrevia.Vcl.Forms.Unit.Application.ExecuteAction(this) || base.Execute());
            if (!result && null != Elrevia.Vcl.Forms.Unit.Application)
                result = Elrevia.Vcl.Forms.Unit.Application.DispatchAction(true,this,false);
            return result;
        }

        public override bool Update()
        {
            bool result = (null != ActionList && ActionList.UpdateAction(this) ||
                Elrevia.Vcl.Forms.Unit.Application.UpdateAction(this) || base.Update());
            if (!result && null != Elrevia.Vcl.Forms.Unit.Application)
                result = Elrevia.Vcl.Forms.Unit.Application.DispatchAction(false,this,false);
            return result;
        }

        protected override void Change()
        {
            base.Change();
        }

        protected override void ReadState(TReader Reader)
        {
            base.ReadState(Reader);
            if (Reader.Parent is TCustomActionList)
                ActionList = Reader.Parent as TCustomActionList;
        }

        /// <summary>
        /// Disposed_ makes repeated calls do nothing; the action leaves its list before
        /// base.Destroy runs.
        /// </summary>
        public override void Destroy()
        {
            if (!Disposed_)
            {
                if (null != ActionList)
                    ActionList.RemoveAction(this);
                base.Destroy();
                Disposed_ = true;
            }
        }

        public override Component GetParentComponent()
        {
            if (null != ActionList)
                return ActionList;
            else
                return base.GetParentComponent();
        }

        public override bool HasParent()
        {
            if (null != ActionList)
                return true;
            else
                return base.HasParent();
        }

        public override void SetParentComponent(Component AParent)
        {
            const int csLoadingFlag = 1;
            // Only a parent assigned while the loading bit is clear is adopted; with a component
            // state of 1 the call is ignored.
            if (((int)TComponentHelper.get_ComponentState(this) & csLoadingFlag) == 0 && AParent is TCustomActionList)
                ActionList = AParent as TCustomActionList;
        }
        
        #region Accessors
        
        [Browsable(false)]
        public TCustomActionList ActionList
        {
            get { return aev; }
            set { SetActionList(value); }
        }

        public int Index
        {
            get { return GetIndex(); }
            set { SetIndex(value); }
        }

        public bool stored_Index()
        {
            return false;
        }

        public string Category
        {
            get { return FCategory; }
            set { SetCategory(value); }
        }

        public bool stored_Category()
        {
            return IsCategoryStored();
        }

        #endregion
        
        #region Fields

        internal string FCategory;

        #endregion

        #region Constructors

        /// <summary>
        /// Groups descendants of this class with TControl's through GroupDescendentsWith when the
        /// type is first initialised.
        /// </summary>
        static TContainedAction()
        {
            Elrevia.Vcl.Classes.Unit.GroupDescendentsWith(TContainedAction.gi.cli, TControl.gb.clb);
        }
        
        public TContainedAction(Component AOwner)
            : base(AOwner)
        {
        }
        
        #endregion
    }
}
