/*
 * Checks the order in which an action's execute and update go to its list, then the application,
 * then the action itself, each stage stopping once Handled is set. Also covers grouped checking, a
 * link following the caption, index limits, removal and the registration hook. The tests set the
 * Forms unit's static Application, so they share a collection that xUnit runs one test at a time.
 */
using System;
using System.Collections.Generic;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Forms = Elrevia.Vcl.Forms;
using ActnList = Elrevia.Vcl.ActnList.Unit;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Application and Screen
    public class ActionListTests
    {
        /// <summary>
        /// Records every caption the linked action pushes, so repeated sets can be counted.
        /// </summary>
        class CaptionLink : TActionLink
        {
            public readonly List<string> Captions = new List<string>();
            public CaptionLink() : base(null) { }
            protected override void SetCaption(string Value) { Captions.Add(Value); }
        }

        [Fact]
        public void WithoutItsListAnActionGoesToTheApplicationThenRunsItself()
        {
            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TAction Open = new TAction(null);
            TAction Close = new TAction(null);
            var Log = new List<string>();
            // The application handles Open only, so Close falls through to its own OnExecute.
            Forms.Unit.Application.OnActionExecute = (TBasicAction A, ref bool Handled) => { Log.Add("app"); Handled = A == Open; };
            Close.OnExecute += Sender => Log.Add("close");
            Assert.True(Open.Execute());
            Assert.True(Close.Execute());
            // Open logs "app" and stops; Close logs "app", is not handled, then runs itself and
            // logs "close".
            Assert.Equal(new[] { "app", "app", "close" }, Log);
            Close.Enabled = false;
            // A disabled action does not run, and Execute returns false.
            Assert.False(Close.Execute());
        }

        [Fact]
        public void ListThenApplicationThenTheActionItselfTakeExecuteAndUpdate()
        {
            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TActionList List = new TActionList(null);
            TAction Save = new TAction(null) { ActionList = List };
            TAction Open = new TAction(null) { ActionList = List };
            TAction Close = new TAction(null) { ActionList = List };
            var Log = new List<string>();
            List.OnExecute += (TBasicAction A, ref bool Handled) => { Log.Add("list"); Handled = A == Save; };
            Forms.Unit.Application.OnActionExecute = (TBasicAction A, ref bool Handled) => { Log.Add("app"); Handled = A == Open; };
            Close.OnExecute += Sender => Log.Add("close");

            Assert.True(Save.Execute());
            Assert.True(Open.Execute());
            Assert.True(Close.Execute());
            // Save stops at the list; Open passes the list and stops at the application; Close
            // passes both and runs itself.
            Assert.Equal(new[] { "list", "list", "app", "list", "app", "close" }, Log);
            // Index is the place in the list, here the order the actions joined it: 0, 1, 2.
            Assert.Equal(2, Close.Index);

            List.OnUpdate += (TBasicAction A, ref bool Handled) => { ((TCustomAction)A).Enabled = A != Open; Handled = true; };
            Assert.True(Open.Update());
            Assert.False(Open.Enabled);
            // In asSuspendedEnabled state Update still returns true, but Open ends enabled
            // although it was disabled and the handler would disable it.
            List.State = TActionListState.asSuspendedEnabled;
            Assert.True(Open.Update());
            Assert.True(Open.Enabled);
        }

        [Fact]
        public void CheckingAGroupedActionUnchecksTheOthersAndLinksFollowTheCaption()
        {
            TActionList List = new TActionList(null);
            TAction Left = new TAction(null) { ActionList = List, GroupIndex = 1, AutoCheck = true };
            TAction Right = new TAction(null) { ActionList = List, GroupIndex = 1 };
            TAction Bold = new TAction(null) { ActionList = List, Checked = true };
            // The list handles every execute, yet AutoCheck still flips Left's check.
            List.OnExecute += (TBasicAction A, ref bool Handled) => Handled = true;

            Right.Checked = true;
            // Left and Right share GroupIndex 1, so checking Left unchecks Right; Bold has none
            // and keeps its check.
            Assert.True(Left.Execute());
            Assert.True(Left.Checked);
            Assert.False(Right.Checked);
            Assert.True(Bold.Checked);

            CaptionLink Link = new CaptionLink();
            Link.Action = Left;
            Left.Caption = "Left";
            // The same caption set twice reaches the link once, so Captions holds one entry.
            Left.Caption = "Left";
            Left.Index = 10;
            Assert.Equal(new[] { "Left" }, Link.Captions);
            // An index past the end is clamped to the last place, 2 of three actions.
            Assert.Equal(2, Left.Index);
            List.RemoveAction(Right);
            Assert.Null(Right.ActionList);
            // Removal clears the action's ActionList and drops the count from 3 to 2.
            Assert.Equal(2, List.ActionCount);
        }

        // The design package installs the registration handler (036's ComponentReg, whose start the
        // form designer's tests may have run in this process); without it registering fails, with
        // it the category, classes and resource reach it.
        [Fact]
        public void RegisteringActionsNeedsTheDesignPackagesHandler()
        {
            var Classes = new TBasicAction.MetaTBasicAction[] { TContainedAction.gi.cli };
            // The installed handler is saved and put back in the finally block, so later tests
            // still find it.
            var Saved = ActnList.RegisterActionsProc;
            ActnList.RegisterActionsProc = null;
            // With no handler RegisterActions throws, and Assert.Throws requires exactly
            // Exception.
            Assert.Throws<Exception>(() => ActnList.RegisterActions("Edit", Classes, null));
            string Registered = null;
            ActnList.RegisterActionsProc = (Category, AClasses, Resource) => Registered = Category + ":" + AClasses.Length;
            try
            {
                ActnList.RegisterActions("Edit", Classes, null);
            }
            finally
            {
                ActnList.RegisterActionsProc = Saved;
            }
            // The substitute saw category "Edit" and one class.
            Assert.Equal("Edit:1", Registered);
        }
    }
}
