/*
 * Builds an ancestor and a descendant TDataModule, each with a TUpdateManager; the descendant's
 * manager is given the ancestor module and its manager. Modified on the ancestor's manager pushes
 * changed property values into the descendant's inherited components. A value the descendant has
 * changed itself is kept, and Revert takes it back to the ancestor's.
 */
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.Update;
using Xunit;

namespace Elrevia.Tests.P036
{
    /// <summary>The update manager keeps a descendant module's inherited components in step with its ancestor's.</summary>
    public class UpdateManagerTests
    {
        static TAction AddAction(TDataModule Module, string Name, string Caption, bool Inherited)
        {
            TAction Action = new TAction(Module);
            TComponentHelper.set_Name(Action, Name);
            Action.Caption = Caption;
            // SetAncestor(true) marks the action as one that came from the ancestor, which is what
            // the managers update and revert.
            if (Inherited) new TFilerAccess(Action).SetAncestor(true);
            return Action;
        }

        static TDataModule Module(string Name)
        {
            TDataModule Result = new TDataModule(null, 0, default(TCreateNewMarker));
            TComponentHelper.set_Name(Result, Name);
            return Result;
        }

        [Fact]
        public void AnAncestorsChangeReachesTheDescendantExceptWhatItChangedUntilReverted()
        {
            TDataModule Ancestor = Module("BaseModule"), Descendant = Module("ChildModule");
            TAction AncestorAction = AddAction(Ancestor, "ActSave", "Save", false);
            TAction Action = AddAction(Descendant, "ActSave", "Save", true);
            var AncestorManager = new TUpdateManager(Ancestor, null, null, null);
            var DescendantManager = new TUpdateManager(Descendant, Ancestor, AncestorManager, null);
            // The descendant's own Hint is reported through Modified before the ancestor changes.
            // When the ancestor's change arrives, the Caption, still equal to the ancestor's old
            // value, takes the new one, while the differing Hint stays.
            Action.Hint = "own";
            DescendantManager.Modified();
            AncestorAction.Caption = "Save All";
            AncestorAction.Hint = "ancestor's";
            AncestorManager.Modified();
            Assert.Equal("Save All", Action.Caption);
            Assert.Equal("own", Action.Hint);
            // Revert is given the property as a reflection PropertyInfo.
            var Hint = Action.GetType().GetProperty("Hint");
            Assert.True(DescendantManager.CanRevert(Action, Hint));
            DescendantManager.Revert(Action, Hint);
            Assert.Equal("ancestor's", Action.Hint);
        }

        class TPingModule : TDataModule
        {
            public TPingModule(string Name) : base(null, 0, default(TCreateNewMarker)) { TComponentHelper.set_Name(this, Name); }
            public System.EventHandler OnPing { get; set; }
            public void Pinged(object Sender, System.EventArgs E) { }
        }

        // Both modules' handlers start unassigned, which compares equal, so the descendant takes
        // the handler the ancestor is given, bound to the descendant.
        [Fact]
        public void AnEventHandlerGivenToTheAncestorReachesTheDescendant()
        {
            TPingModule Ancestor = new TPingModule("BaseModule"), Descendant = new TPingModule("ChildModule");
            var AncestorManager = new TUpdateManager(Ancestor, null, null, null);
            new TUpdateManager(Descendant, Ancestor, AncestorManager, null);
            Ancestor.OnPing = Ancestor.Pinged;
            AncestorManager.Modified();
            Assert.NotNull(Descendant.OnPing);
            // The Target being the descendant shows the handler was rebound to the descendant's
            // own Pinged rather than copied as the ancestor's delegate.
            Assert.Same(Descendant, Descendant.OnPing.Target);
        }

        [Fact]
        public void AComponentAddedInTheDescendantIsLeftAloneAndItsNameIsTakenAcrossTheChain()
        {
            TDataModule Ancestor = Module("BaseModule"), Descendant = Module("ChildModule");
            AddAction(Ancestor, "ActSave", "Save", false);
            AddAction(Descendant, "ActSave", "Save", true);
            // ActSave2 is not marked inherited, so the ancestor's Modified leaves its caption
            // alone and CanRevert is false for it. The ancestor's manager still finds its name
            // through the descendant.
            TAction Own = AddAction(Descendant, "ActSave2", "Mine", false);
            var AncestorManager = new TUpdateManager(Ancestor, null, null, null);
            var DescendantManager = new TUpdateManager(Descendant, Ancestor, AncestorManager, null);
            // Constructing the descendant's manager with the ancestor's manager is enough for each
            // side to know of the other.
            Assert.True(AncestorManager.HasDescendents);
            Assert.True(DescendantManager.IsDescendent);
            AncestorManager.Modified();
            Assert.Equal("Mine", Own.Caption);
            Assert.True(AncestorManager.NameExists("ActSave2"));
            Assert.False(DescendantManager.CanRevert(Own, Own.GetType().GetProperty("Caption")));
        }
    }
}
