using System;
using System.Collections.Generic;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Classes;
using Forms = Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // they set the Forms unit's Application and Screen
    public class ActionListTests
    {
        class CaptionLink : TActionLink
        {
            public readonly List<string> Captions = new List<string>();
            public CaptionLink() : base(null) { }
            protected override void SetCaption(string Value) { Captions.Add(Value); }
        }

        // TActionList's class runs the ActnList unit's start (GetDC, Win32); the list's rules are
        // TCustomActionList's, which a list class of its own derives from as the action manager does.
        class Actions : TCustomActionList
        {
            public Actions() : base(null) { }
        }

        [Fact]
        public void WithoutItsListAnActionGoesToTheApplicationThenRunsItself()
        {
            Exception E = Assert.Throws<TypeInitializationException>(() => new TActionList(null));
            for (; E is TypeInitializationException; E = E.InnerException) { }
            Assert.Contains("GetDC", E.Message);

            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            TAction Open = new TAction(null);
            TAction Close = new TAction(null);
            var Log = new List<string>();
            Forms.Unit.Application.OnActionExecute = (TBasicAction A, ref bool Handled) => { Log.Add("app"); Handled = A == Open; };
            Close.OnExecute += Sender => Log.Add("close");
            Assert.True(Open.Execute());
            Assert.True(Close.Execute());
            Assert.Equal(new[] { "app", "app", "close" }, Log);
            Close.Enabled = false;
            Assert.False(Close.Execute());
        }

        [Fact]
        public void ListThenApplicationThenTheActionItselfTakeExecuteAndUpdate()
        {
            Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            Actions List = new Actions();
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
            Assert.Equal(new[] { "list", "list", "app", "list", "app", "close" }, Log);
            Assert.Equal(2, Close.Index);

            List.OnUpdate += (TBasicAction A, ref bool Handled) => { ((TCustomAction)A).Enabled = A != Open; Handled = true; };
            Assert.True(Open.Update());
            Assert.False(Open.Enabled);
            List.State = TActionListState.asSuspendedEnabled;
            Assert.True(Open.Update());
            Assert.True(Open.Enabled);
        }

        [Fact]
        public void CheckingAGroupedActionUnchecksTheOthersAndLinksFollowTheCaption()
        {
            Actions List = new Actions();
            TAction Left = new TAction(null) { ActionList = List, GroupIndex = 1, AutoCheck = true };
            TAction Right = new TAction(null) { ActionList = List, GroupIndex = 1 };
            TAction Bold = new TAction(null) { ActionList = List, Checked = true };
            List.OnExecute += (TBasicAction A, ref bool Handled) => Handled = true;

            Right.Checked = true;
            Assert.True(Left.Execute());
            Assert.True(Left.Checked);
            Assert.False(Right.Checked);
            Assert.True(Bold.Checked);

            CaptionLink Link = new CaptionLink();
            Link.Action = Left;
            Left.Caption = "Left";
            Left.Caption = "Left";
            Left.Index = 10;
            Assert.Equal(new[] { "Left" }, Link.Captions);
            Assert.Equal(2, Left.Index);
            List.RemoveAction(Right);
            Assert.Null(Right.ActionList);
            Assert.Equal(2, List.ActionCount);
        }
    }
}
