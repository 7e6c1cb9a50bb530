/*
 * Holds the settings of one action item: color, visibility, tag, allowed changes, an optional
 * background picture with its layout, a link to an action bar, and two nested lists reached
 * through the fields fr (Items) and fn (ContextItems). The nested lists and the picture are
 * created on first access through their getters, and the stored_ methods report whether each holds
 * anything worth streaming. The setters compare before writing, then push their effects outward:
 * the background setters switch Transparent on item controls and realign and repaint the bar.
 * SetActionBar walks up the chain of parent items before binding, and Dispose tears down the
 * context list, bar link, picture and nested items in that order.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Elrevia.Vcl;
using Elrevia.Vcl.ActnMan;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Variants;

namespace Elrevia.Vcl.ActnMan
{
    public partial class TActionClient : TCollectionItem
    {
        /// <summary>
        /// The bound bar; SetActionBar and Dispose keep this field and the bar's ActionClient
        /// back-link in step.
        /// </summary>
        internal TCustomActionBar fActionBar;
        internal TPicture fBackground;
        internal TBackgroundLayout fBackgroundLayout;
        internal TCustomActionBar fChildActionBar;
        internal string fStringData;
        internal TColor fColor;
        internal bool fEnabled;
        internal bool fVisible;
        internal TChangesAllowedSet fChangesAllowed;
        internal object fTag;

        [Browsable(false)]
        public TCustomActionBar ActionBar { get => fActionBar; set => SetActionBar(value); }

        [Browsable(false)]
        public TCustomActionBar ChildActionBar { get => fChildActionBar; set => fChildActionBar = value; }

        [DefaultValue((short)7)]
        [Browsable(true)]
        public TChangesAllowedSet ChangesAllowed { get => fChangesAllowed; set => SetChangesAllowed(value); }

        [DefaultValue(536870912)]
        [Browsable(true)]
        public TColor Color { get => fColor; set => SetColor(value); }

        [DefaultValue((short)0)]
        [Browsable(true)]
        public TBackgroundLayout BackgroundLayout { get => fBackgroundLayout; set => SetBackgroundLayout(value); }
        
        [DefaultValue((short)-1)]
        [Browsable(true)]
        public bool Visible { get => fVisible; set => SetVisible(value); }

        [Browsable(true)]
        [Variant]
        public object Tag {[return: Variant]get => fTag; [param: Variant]set => fTag = value; }

        internal TActionClients GetContextItems()
        {
            // Created on first call with a fixed item class, unlike GetItems, which asks the
            // action manager for the classes to use.
            if (fn == null) fn = new TActionClients(OwningCollection.ActionManager, TActionClientItem.ax.kj);
            return fn;
        }

        internal void
        SetActionBar([In] TCustomActionBar i)
        {
            // Reassigning the bar that is already bound does nothing, so there is no clearing and
            // no back-link reset.
            if (!Equals(fActionBar, i))
            {
                TActionClientsCollection j = OwningCollection;
                if (j != null)
                {
                    // Climbs from this item's collection through each owning parent item (fz) and
                    // throws if any ancestor already has a bar. The climb ends at a collection
                    // whose fz is null.
                    do
                    {
                        if (j.fz != null)
                        {
                            if (j.fz.ActionBar != null) throw new Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Consts.Unit), "Elrevia.Vcl.Consts:SAssignSubItemError"));
                            j = j.fz.OwningCollection;
                        }
                        else j = ((TActionClientsCollection)null);
                    } while (j != null);
                }
                // The old bar is cleared only while it still has a client attached.
                if (fActionBar != null && fActionBar.ActionClient != null) fActionBar.Clear();
                // While the manager is loading, only the field is set and the bar gets no
                // back-link to this item.
                if (i != null && (TComponentHelper.get_ComponentState(OwningCollection.ActionManager) & TComponentState.csLoading) == 0 && !OwningCollection.ActionManager.Loading) i.ActionClient = this;
                fActionBar = i;
            }
        }

        internal void
        SetItems([In] TActionClients i)
        {
            // Null frees the nested list and leaves fr null; any other value is copied into the
            // nested list, which is created first if missing.
            if (i == null)
            {
                object j = fr;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref j);
                fr = j as TActionClients;
            }
            else GetItems().Assign(i);
        }

        internal void
        SetBackground([In] TPicture i)
        {
            // The picture is always copied into the owned one, which is created first if
            // missing.
            GetBackground().Assign(i);
            // Controls are updated only when a picture was given, this item has nested items and a
            // bar is bound. Note that the loop walks the bar's Items, not this item's.
            if (i != null && HasItems && ActionBar != null)
            {
                int m = 0;
                int j = ((TCollection)(ActionBar.Items)).Count - 1;
                int k = m;
                if (j >= k)
                {
                    // Turns j into Count so the do-while runs k from 0 to Count-1. When Count is
                    // 0, j is -1 < k and the loop is skipped.
                    j++;
                    do
                    {
                        TCustomActionControl n = ActionBar.Items[k].Control;
                        TBackgroundLayout l = fBackgroundLayout;
                        int o;
                        // A layout inside the blLeftBanner..blRightBanner range gives o = 1 and an
                        // opaque control. Any other layout gives o = 0 and Transparent = true.
                        if (l < TBackgroundLayout.blLeftBanner || l > TBackgroundLayout.blRightBanner) o = 0; else o = 1;
                        n.Transparent = (o == 0);
                        k++;
                    } while (k != j);
                }
                ActionBar.Realign();
                ActionBar.Invalidate();
            }
        }
       
        internal void
        SetBackgroundLayout([In] TBackgroundLayout i)
        {
            if (fBackgroundLayout != i)
            {
                fBackgroundLayout = i;
                // Controls change only when a non-empty background and nested items both exist,
                // but the bar is still re-aligned whenever one is bound.
                if (HasBackground() && HasItems)
                {
                    int l = 0;
                    int j;
                    int k = ((TCollection)(Items)).Count - 1;
                    j = l;
                    if (k >= j)
                    {
                        k++;
                        do
                        {
                            // Items without a control yet are skipped.
                            if (Items[j].Control != null)
                            {
                                TCustomActionControl m = Items[j].Control;
                                int n;
                                if (i < TBackgroundLayout.blLeftBanner || i > TBackgroundLayout.blRightBanner) n = 0; else n = 1;
                                m.Transparent = (n == 0);
                            }
                            j++;
                        } while (j != k);
                    }
                }
                if (ActionBar != null)
                {
                    ActionBar.DoRequestAlign();
                    ActionBar.Invalidate();
                }
            }
        }

        public TPicture Background { get => GetBackground(); [param: In] set => SetBackground(value); }

        /// <summary>
        /// Each stored_ method only forwards to the matching Is...Stored test, which decides
        /// whether the property is written when streaming.
        /// </summary>
        public bool stored_Background() => IsBackgroundStored();

        public TActionClients ContextItems { get => GetContextItems(); [param: In] set => SetContextItems(value); }

        public bool stored_ContextItems() => IsContextItemsStored();

        public TActionClients Items { get => GetItems(); [param: In] set => SetItems(value); }

        public bool stored_Items() => IsItemsStored();

        /// <summary>
        /// Keeps the given reference as is, whereas SetItems copies into its own list.
        /// </summary>
        internal void SetContextItems([In] TActionClients i) => fn = i;

        /// <summary>
        /// A picture created by the getter but left without a graphic, or with an empty one, is not
        /// stored.
        /// </summary>
        internal bool IsBackgroundStored() => (fBackground != null && fBackground.Graphic != null && !fBackground.Graphic.Empty);

        /// <summary>
        /// Drops only this side of the link; the bar's ActionClient is left untouched.
        /// </summary>
        protected internal void ClearActionBar() => fActionBar = null;

        protected internal virtual void ColorChanged()
        {
            return;
        }

        /// <summary>
        /// Depth-first: each child with a nested list frees its own descendants before this list is
        /// freed and fr set to null.
        /// </summary>
        protected internal void FreeChildren()
        {
            if (fr != null)
            {
                if (((TCollection)fr).Count > 0)
                {
                    int k = 0;
                    int i;
                    int j = ((TCollection)fr).Count - 1;
                    i = k;
                    if (j >= i)
                    {
                        j++;
                        do
                        {
                            if (fr[i].fr != null) fr[i].FreeChildren();
                            i++;
                        } while (i != j);
                    }
                }
                fr.Free();
                fr = ((TActionClients)null);
            }
        }

        /// <summary>
        /// True if any item is used and visible, or if any descendant is, checked recursively; the
        /// loop does not stop at the first hit. Reading Items here and in each child creates an
        /// empty nested list where none existed.
        /// </summary>
        protected internal bool HasVisibleItems()
        {
            int i, j;
            bool k = false;
            int l = 0;
            j = ((TCollection)Items).Count - 1;
            i = l;
            if (j >= i)
            {
                j++;
                do
                {
                    if (!Items[i].Unused() && Items[i].Visible)
                    {
                        k = true;
                    }
                    else if (Items[i].HasVisibleItems()) k = true;
                    i++;
                } while (i != j);
            }
            return k;
        }

        protected internal bool IsChildItem(TActionClient AClient)
        {
            TActionClient i;
            bool j = false;
            // A null client counts as a match, as does a client whose Items is the collection this
            // item sits in directly.
            if (AClient == null || (AClient != null && Equals(AClient.Items, Collection))) j = true;
            else
            {
                // Otherwise climbs through each parent item and matches when one of them lives in
                // the client's Items.
                i = OwningCollection.ParentItem;
                if (i != null)
                {
                    do
                    {
                        if (Equals(i.Collection, AClient.Items))
                        {
                            j = true;
                            break;
                        }
                        i = i.OwningCollection.ParentItem;
                    } while (i != null);
                }
            }
            return j;
        }

        protected internal virtual void SetChangesAllowed([In] TChangesAllowedSet Value)
        {
            // Unlike SetColor and SetVisible, this triggers no notification.
            if (fChangesAllowed != Value) fChangesAllowed = Value;
        }

        protected internal virtual void SetColor([In] TColor Value)
        {
            if (fColor != Value)
            {
                fColor = Value;
                // ColorChanged is empty here, so a change takes effect only where a subclass
                // overrides the hook.
                ColorChanged();
            }
        }

        protected internal virtual void SetVisible([In] bool Value)
        {
            if (fVisible != Value)
            {
                fVisible = Value;
                Unit.NotifyDesigner(null);
            }
        }


        public TActionClient(TCollection Collection)
            :
            base(Collection)
        {
            // Tag starts as a variant holding 0 rather than null.
            fTag = VariantHelper.op_Implicit((sbyte)0);
            fBackgroundLayout = TBackgroundLayout.blNormal;
            fVisible = true;
            fEnabled = true;
            fColor = TColor.clDefault;
            fBackgroundLayout = TBackgroundLayout.blNormal;
            // Modify, move and delete are allowed by default.
            fChangesAllowed = (TChangesAllowedSet.caModify | TChangesAllowedSet.caMove | TChangesAllowedSet.caDelete);
        }

        public override void Dispose()
        {
            // The Disposed_ flag turns every later call into a no-op.
            if (!Disposed_)
            {
                object i = fn;
                Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref i);
                fn = i as TActionClients;
                // A bar that is itself being destroyed is not touched.
                if (fActionBar != null && (TComponentHelper.get_ComponentState(fActionBar) & TComponentState.csDestroying) == 0) fActionBar.ActionClient = null;
                ClearActionBar();
                if (fBackground != null)
                {
                    object i0 = fBackground;
                    Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref i0);
                    fBackground = i0 as TPicture;
                }
                // Nested items are freed last, after the context list and picture, and before the
                // base disposal.
                FreeChildren();
                base.Dispose();
                Disposed_ = true;
            }
        }

        public override void Assign([In]System.MarshalByRefObject Source)
        {
            if (Source is TActionClient)
            {
                // Brackets all the property copies so the collection sees one update; the finally
                // block ensures EndUpdate runs even when a setter throws.
                if (Collection != null) Collection.BeginUpdate();
                try
                {
                    Color = ((TActionClient)Source).Color;
                    // Lists and the background are copied only when the source has them, so the
                    // target keeps its own otherwise. Copying through the getters creates the
                    // target's lists.
                    if (((TActionClient)Source).fn != null) ContextItems.Assign(((TActionClient)Source).fn);
                    if (((TActionClient)Source).HasBackground()) Background.Assign(((TActionClient)Source).Background);
                    BackgroundLayout = ((TActionClient)Source).BackgroundLayout;
                    Visible = ((TActionClient)Source).Visible;
                    if (((TActionClient)Source).fr != null) Items.Assign(((TActionClient)Source).fr);
                    // Assigned last through SetActionBar, so the ancestor check and back-link
                    // apply; both items then refer to the same bar.
                    ActionBar = ((TActionClient)Source).ActionBar;
                }
                finally
                {
                    if (Collection != null) Collection.EndUpdate();
                }
            }
            else base.Assign(Source);
        }

        public bool HasBackground() => (fBackground != null && fBackground.Graphic != null && !fBackground.Graphic.Empty);

        public virtual void Refresh()
        {
        }

        [Browsable(false)]
        public bool HasItems { get => GetHasItems(); }

        [Browsable(false)]
        public TActionClientsCollection OwningCollection { get => GetOwningCollection(); }

        /// <summary>
        /// Stored when the list exists and either has entries or has any option differing from the
        /// values compared here.
        /// </summary>
        internal bool IsContextItemsStored() => (fn != null && (fn.Count > 0 || !fn.AutoHotKeys || fn.CaptionOptions != TCaptionOptions.coSelective || !fn.Customizable || !fn.HideUnused || !fn.SmallIcons));

        internal TPicture GetBackground()
        {
            if (fBackground == null) fBackground = new TPicture();
            return fBackground;
        }

        internal TActionClients GetItems()
        {
            if (fr == null)
            {
                // With a manager, its classes decide the list and item types; otherwise a plain
                // TActionClients is used.
                if (OwningCollection != null && OwningCollection.ActionManager != null)
                {
                    TCustomActionManager i = OwningCollection.ActionManager;
                    fr = i.GetActionClientsClass().Create(OwningCollection.ActionManager, ((TCollectionItem.MetaTCollectionItem)(i.GetActionClientItemClass()))) as TActionClients;
                }
                else fr = new TActionClients(OwningCollection.ActionManager, TActionClientItem.ax.kj);
                // Marks this item as the list's parent, which SetActionBar relies on when climbing
                // through fz.
                fr.fz = this;
            }
            return fr;
        }

        internal bool IsItemsStored() => (fr != null && (fr.Count > 0 || !fr.AutoHotKeys || fr.CaptionOptions != TCaptionOptions.coSelective || !fr.Customizable || !fr.HideUnused || !fr.SmallIcons));

        /// <summary>
        /// Unlike Items, this never creates the list.
        /// </summary>
        internal bool GetHasItems() => (fr != null && fr.Count > 0);

        /// <summary>
        /// Null when the item belongs to no collection or to one of another type.
        /// </summary>
        internal TActionClientsCollection GetOwningCollection() => (base.Collection as TActionClientsCollection);

        /// <summary>
        /// Forces Unit's static constructor to run before TActionClient is first used.
        /// </summary>
        static TActionClient() => RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
}
