/*
 * Checks the multicaster through which the AppEvnts unit feeds the application's events to every
 * TApplicationEvents component. Components see an action newest first and share one Handled flag,
 * and a freed component drops out even after activating itself mid-dispatch. The application is
 * reached through the multicaster's owner, read by reflection from the unit's private AppEvents
 * field.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.AppEvnts;
using Elrevia.Vcl.Classes;
using Forms = Elrevia.Vcl.Forms;
using Xunit;

namespace Elrevia.Tests.P016
{
    [Collection("VclGlobals")] // the AppEvnts unit's start hooks the Forms unit's Application
    public class ApplicationEventsTests
    {
        [Fact]
        public void EveryEventsComponentSeesAnActionTheLastMadeFirstWithOneHandledFlag()
        {
            // An application is made only when none exists, since the unit hooks the one present
            // when it starts.
            if (Forms.Unit.Application == null)
                Forms.Unit.Application = new Forms.TApplication(null);   // as the Controls unit's start makes it
            var First = new TApplicationEvents(null);   // runs the unit's start: its multicaster takes the application's slots
            var Second = new TApplicationEvents(null);
            var Log = new List<string>();
            First.OnActionExecute += (TBasicAction A, ref bool Handled) => Log.Add("first " + Handled);
            Second.OnActionExecute += (TBasicAction A, ref bool Handled) => { Log.Add("second"); Handled = true; };
            // the application the multicaster took over when the unit started
            object Caster = typeof(Elrevia.Vcl.AppEvnts.Unit).GetField("AppEvents", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            // The multicaster's owner is used rather than Forms.Unit.Application, which other
            // tests in the collection may have replaced.
            var App = (Forms.TApplication)TComponentHelper.get_Owner((Component)Caster);
            try
            {
                Assert.True(App.ExecuteAction(new TAction(null)));
                // Second runs first and sets Handled, yet First still runs and sees True: a
                // handled action keeps going to every component.
                Assert.Equal(new[] { "second", "first True" }, Log);
            }
            finally
            {
                // Freed in the finally block so later tests' dispatches do not reach these
                // handlers.
                Elrevia.Delphi.TObjectHelper.Free(First);
                Elrevia.Delphi.TObjectHelper.Free(Second);
            }
        }

        [Fact]
        public void AComponentActivatedDuringADispatchAndFreedLaterGetsNoMoreEvents()
        {
            if (Forms.Unit.Application == null)
                Forms.Unit.Application = new Forms.TApplication(null);
            var First = new TApplicationEvents(null);
            var Second = new TApplicationEvents(null);
            var Log = new List<string>();
            First.OnActionExecute += (TBasicAction A, ref bool Handled) => Log.Add("first");
            // Activating itself while its own handler runs is the case under test.
            Second.OnActionExecute += (TBasicAction A, ref bool Handled) => { Log.Add("second"); Second.Activate(); };
            object Caster = typeof(Elrevia.Vcl.AppEvnts.Unit).GetField("AppEvents", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            var App = (Forms.TApplication)TComponentHelper.get_Owner((Component)Caster);
            try
            {
                App.ExecuteAction(new TAction(null));   // Second, already first in line, activates itself
                Elrevia.Delphi.TObjectHelper.Free(Second);
                App.ExecuteAction(new TAction(null));
                Log.Clear();
                App.ExecuteAction(new TAction(null));
                // Once the log is cleared after a later dispatch, only First is left to answer.
                Assert.Equal(new[] { "first" }, Log);
            }
            finally
            {
                Elrevia.Delphi.TObjectHelper.Free(First);
            }
        }
    }
}
