/*
 * Holds the displayed state of an action and pushes every change out to the clients linked to it.
 * Most property setters compare the new value with the stored one. They then call the matching
 * Set* method on each TActionLink from Links(), store the value and call Change. TActionLink
 * supplies Set* methods that do nothing and Is*Linked checks, which a client's link overrides to
 * copy values onto its client. The checked state also couples actions that share a GroupIndex in
 * one ActionList.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ActnList
{
    /// <summary>
    /// An action with the properties its clients show (caption, checked state, enabled, hint,
    /// image, short-cut, visibility ...). Each change is passed to every linked client through its
    /// TActionLink, then the action's OnChange is fired.
    /// </summary>
    public partial class TCustomAction : TContainedAction
    {
        internal string FCaption = "";
        internal bool FChecked;
        internal bool FEnabled = true;
        internal bool FVisible = true;
        internal bool FAutoCheck;
        internal int FGroupIndex;
        internal THelpContext FHelpContext;
        internal string FHelpKeyword = "";
        internal THelpType FHelpType = THelpType.htContext;
        internal string FHint = "";
        internal int FImageIndex = -1;
        internal TShortCut FShortCut;
        internal bool FDisableIfNoHandler = true;
        internal THintEvent FOnHint;
        /// <summary>
        /// Set only while SetChecked runs, so a nested call on the same action returns at once
        /// instead of recursing. Such a call could come from a link's SetChecked writing Checked
        /// back.
        /// </summary>
        internal bool FChecking;

        public TCustomAction(Component AOwner) : base(AOwner)
        {
        }

        /// <summary>Each linked client that is a TActionLink, in link order.</summary>
        internal TActionLink[] Links()
        {
            // The array is sized for every client and trimmed afterwards, so clients that are not
            // TActionLink are skipped: with 3 clients of which 2 are links, the array of 3 is
            // resized to 2. Each call returns a fresh array, so the loops in the setters do not
            // walk FClients itself.
            TActionLink[] Result = new TActionLink[FClients.Count];
            int Count = 0;
            for (int I = 0; I < FClients.Count; I++)
                if (FClients[I] is TActionLink)
                    Result[Count++] = FClients[I] as TActionLink;
            Array.Resize(ref Result, Count);
            return Result;
        }

        /// <summary>
        /// A disabled action does not run. With AutoCheck the checked state flips before the
        /// handlers run.
        /// </summary>
        public override bool Execute()
        {
            // A disabled action returns false without flipping its check or running any handler.
            if (!FEnabled)
                return false;
            // The flip goes through the Checked setter, so links, group peers and Change are all
            // handled before base.Execute runs the handlers, which therefore see the new state.
            if (FAutoCheck)
                Checked = !FChecked;
            return base.Execute();
        }

        /// <summary>
        /// The OnHint handler may rewrite the hint or veto it; without one the hint is shown as
        /// it is.
        /// </summary>
        public virtual bool DoHint(ref string HintStr)
        {
            // Starts true, so with no OnHint handler the hint is allowed; a handler can clear it
            // through the ref argument.
            bool Result = true;
            if (FOnHint != null)
                FOnHint(ref HintStr, ref Result);
            return Result;
        }

        internal void SetCaption(string Value)
        {
            // An equal value returns without touching links or firing Change. Links are updated
            // before the field, so a link that reads Caption during its SetCaption still sees the
            // old value; the other Set* methods below keep the same order.
            if (Value == FCaption) return;
            foreach (TActionLink Link in Links()) Link.SetCaption(Value);
            FCaption = Value;
            Change();
        }

        /// <summary>
        /// Checking an action of a group (GroupIndex above zero) unchecks the other actions of
        /// that group in the same list.
        /// </summary>
        internal void SetChecked(bool Value)
        {
            if (FChecking || Value == FChecked) return;
            FChecking = true;
            try
            {
                foreach (TActionLink Link in Links()) Link.SetChecked(Value);
                FChecked = Value;
                // The group rule runs only when checking, with GroupIndex above zero and the
                // action in a list. Example: A, B and C sit in one list with GroupIndex 1;
                // checking B sets A.Checked and C.Checked to false, and each runs its own
                // SetChecked and Change. Unchecking never touches peers, so those inner calls do
                // not cascade.
                if (Value && FGroupIndex > 0 && ActionList != null)
                    for (int I = 0; I < ActionList.ActionCount; I++)
                    {
                        TCustomAction Other = ActionList[I] as TCustomAction;
                        if (Other != null && Other != this && Other.FGroupIndex == FGroupIndex)
                            Other.Checked = false;
                    }
                // Fires after the peers are unchecked, so an OnChange handler sees the whole group
                // settled.
                Change();
            }
            finally
            {
                // Cleared in finally, so an exception from a link or a peer does not leave the
                // action ignoring every later change of Checked.
                FChecking = false;
            }
        }

        internal void SetEnabled(bool Value)
        {
            if (Value == FEnabled) return;
            foreach (TActionLink Link in Links()) Link.SetEnabled(Value);
            FEnabled = Value;
            Change();
        }

        internal void SetHelpContext(THelpContext Value)
        {
            if (Value == FHelpContext) return;
            foreach (TActionLink Link in Links()) Link.SetHelpContext(Value);
            FHelpContext = Value;
            Change();
        }

        internal void SetHint(string Value)
        {
            if (Value == FHint) return;
            foreach (TActionLink Link in Links()) Link.SetHint(Value);
            FHint = Value;
            Change();
        }

        internal void SetImageIndex(int Value)
        {
            if (Value == FImageIndex) return;
            foreach (TActionLink Link in Links()) Link.SetImageIndex(Value);
            FImageIndex = Value;
            Change();
        }

        internal void SetShortCut(TShortCut Value)
        {
            if (Value == FShortCut) return;
            foreach (TActionLink Link in Links()) Link.SetShortCut(Value);
            FShortCut = Value;
            Change();
        }

        internal void SetVisible(bool Value)
        {
            if (Value == FVisible) return;
            foreach (TActionLink Link in Links()) Link.SetVisible(Value);
            FVisible = Value;
            Change();
        }

        internal void SetAutoCheck(bool Value)
        {
            if (Value == FAutoCheck) return;
            foreach (TActionLink Link in Links()) Link.SetAutoCheck(Value);
            FAutoCheck = Value;
            Change();
        }

        internal void SetGroupIndex(int Value)
        {
            if (Value == FGroupIndex) return;
            foreach (TActionLink Link in Links()) Link.SetGroupIndex(Value);
            FGroupIndex = Value;
            Change();
        }

        public string Caption { get { return FCaption; } set { SetCaption(value); } }
        public bool Checked { get { return FChecked; } set { SetChecked(value); } }
        public bool Enabled { get { return FEnabled; } set { SetEnabled(value); } }
        public bool Visible { get { return FVisible; } set { SetVisible(value); } }
        public bool AutoCheck { get { return FAutoCheck; } set { SetAutoCheck(value); } }
        public int GroupIndex { get { return FGroupIndex; } set { SetGroupIndex(value); } }
        public THelpContext HelpContext { get { return FHelpContext; } set { SetHelpContext(value); } }
        /// <summary>
        /// HelpKeyword and HelpType skip the equality check and the links: every assignment fires
        /// Change, even one that assigns the same value.
        /// </summary>
        public string HelpKeyword { get { return FHelpKeyword; } set { FHelpKeyword = value; Change(); } }
        public THelpType HelpType { get { return FHelpType; } set { FHelpType = value; Change(); } }
        public string Hint { get { return FHint; } set { SetHint(value); } }
        public int ImageIndex { get { return FImageIndex; } set { SetImageIndex(value); } }
        public TShortCut ShortCut { get { return FShortCut; } set { SetShortCut(value); } }
        /// <summary>
        /// Stored only: no link is told and Change is not called.
        /// </summary>
        public bool DisableIfNoHandler { get { return FDisableIfNoHandler; } set { FDisableIfNoHandler = value; } }

        /// <summary>
        /// Holds a single handler: adding replaces any earlier one, and removing clears it only
        /// when the same delegate is passed.
        /// </summary>
        public event THintEvent OnHint
        {
            add { FOnHint = value; }
            remove { if ((object)FOnHint == (object)value) FOnHint = null; }
        }
    }

    /// <summary>
    /// The link between a TCustomAction and one client (menu item, control ...). A client's link
    /// overrides the Set* methods to copy each action property to the client, and the Is*Linked
    /// methods to say which client properties follow the action.
    /// </summary>
    public partial class TActionLink : TBasicActionLink
    {
        public TActionLink(object AClient) : base(AClient)
        {
        }

        /// <summary>
        /// Each check answers true only while the linked action is a TCustomAction; a client's link
        /// can override them one by one.
        /// </summary>
        protected internal virtual bool IsCaptionLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsCheckedLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsEnabledLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsHelpContextLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsHintLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsGroupIndexLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsImageIndexLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsShortCutLinked() { return Action is TCustomAction; }
        protected internal virtual bool IsVisibleLinked() { return Action is TCustomAction; }

        /// <summary>
        /// The base link ignores every value, so a client follows an action only through an
        /// overriding link. SetAutoCheck has no matching Is*Linked check.
        /// </summary>
        protected internal virtual void SetAutoCheck(bool Value) { }
        protected internal virtual void SetCaption([In] string Value) { }
        protected internal virtual void SetChecked(bool Value) { }
        protected internal virtual void SetEnabled(bool Value) { }
        protected internal virtual void SetGroupIndex(int Value) { }
        protected internal virtual void SetHelpContext(THelpContext Value) { }
        protected internal virtual void SetHint([In] string Value) { }
        protected internal virtual void SetImageIndex(int Value) { }
        protected internal virtual void SetShortCut(TShortCut Value) { }
        protected internal virtual void SetVisible(bool Value) { }

        /// <summary>The class reference of TActionLink.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class jo : TBasicActionLink.MetaTBasicActionLink
        {
            /// <summary>
            /// Ties this class reference to TActionLink through its type handle.
            /// </summary>
            public jo() { FInstanceTypeHandle = typeof(TActionLink).TypeHandle; }
        }
    }
}
