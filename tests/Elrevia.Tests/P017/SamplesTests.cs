/*
 * Tests the samples package: that registering its components needs the RegisterComponentsProc
 * hook, which seven classes its Register procedure passes on and in what order, and the behaviour
 * of the spin edit, gauge, collapse panel and directory outline. Protected members of the spin
 * edit and the collapse panel are reached through small subclasses that expose them. Tests that
 * replace the global RegisterComponentsProc put a value back in a finally block, so later tests do
 * not see the test's own hook.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Xunit;

namespace Elrevia.Tests.P017
{
    /// <summary>The samples package's registration and the spin edit's value.</summary>
    public class SamplesTests
    {
        [Fact]
        public void RegisteringComponentsWithoutTheDesignersProcedureIsAnError()
        {
            // Class references for two sample components, passed to RegisterComponents as its
            // list.
            ClassReference[] Classes = { new ClassReference(typeof(TSpinEdit).TypeHandle), new ClassReference(typeof(TGauge).TypeHandle) };
            // The component registry's start (036, run in this process by the form designer's
            // tests) installs the procedure; without it registering fails.
            var Saved = Elrevia.Vcl.Classes.Unit.RegisterComponentsProc;
            // With the hook cleared, RegisterComponents raises EComponentError; the saved hook is
            // put back afterwards.
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = null;
            try
            {
                Assert.Throws<Elrevia.Vcl.Classes.EComponentError>(() => Elrevia.Vcl.Classes.Unit.RegisterComponents("Samples", Classes));
            }
            finally
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = Saved;
            }
        }

        [Fact]
        public void TheSamplesPackagePutsItsSevenComponentsOnOnePage()
        {
            var Got = new System.Collections.Generic.List<string>();
            // The hook records each class's instance type name, so the list shows which classes
            // Register passes and in what order.
            Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = (P, C) => { foreach (var Class in C) Got.Add(Class.InstanceType().Name); };
            try
            {
                Elrevia.Vcl.Units.RegSamples.Register();
            }
            finally
            {
                Elrevia.Vcl.Classes.Unit.RegisterComponentsProc = null;
            }
            Assert.Equal(new[] { "TSpinButton", "TSpinEdit", "TCalendar", "TColorGrid", "TGauge", "TDirectoryOutline", "TCollapsePanel" }, Got);
        }

        class SpinProbe : TSpinEdit
        {
            public SpinProbe() : base(null) { }
            /// <summary>
            /// Passes the value to the protected CheckValue, which holds it between MinValue and
            /// MaxValue.
            /// </summary>
            public int Check(int Value) { return CheckValue(Value); }
            /// <summary>
            /// Sends a key to the protected KeyDown with an empty shift state.
            /// </summary>
            public void Key(ushort Key) { KeyDown(ref Key, 0); }
        }

        [Fact]
        public void TheSpinEditsValueIsHeldBetweenItsBoundsUnlessTheyAreEqual()
        {
            SpinProbe Edit = new SpinProbe();
            Edit.MinValue = 1;
            Edit.MaxValue = 10;
            Assert.Equal(1, Edit.Check(-5));
            Assert.Equal(10, Edit.Check(11));
            Assert.Equal(7, Edit.Check(7));
            Edit.MaxValue = 1;
            // With MinValue and MaxValue both 1 the bounds no longer apply, so -5 comes back
            // unchanged.
            Assert.Equal(-5, Edit.Check(-5));
        }
        [Fact]
        public void TheSpinEditsArrowKeysStepItsValueByItsIncrementWithinItsBounds()
        {
            // Worked steps: the text "x" is read as 0, up gives 0 + 4 = 4, then 8, then 12 held to
            // 10, and down gives 10 - 4 = 6.
            SpinProbe Edit = new SpinProbe { MinValue = 0, MaxValue = 10, Increment = 4 };
            Edit.Text = "x";                            // no number: read as the minimum
            Edit.Key(38);                               // up
            Assert.Equal("4", Edit.Text);
            Edit.Key(38);
            Edit.Key(38);                               // 12 is held at the maximum
            Assert.Equal(10, Edit.Value);
            Edit.Key(40);                               // down
            Assert.Equal("6", Edit.Text);
            Edit.ReadOnly = true;
            Edit.Key(40);                               // a read-only edit does not step
            Assert.Equal(6, Edit.Value);
        }

        [Fact]
        public void AGaugeHoldsItsProgressInItsRangeAndTellsThePercentDone()
        {
            TGauge Gauge = new TGauge(null);
            Gauge.MinValue = 20;
            Gauge.MaxValue = 70;
            Gauge.Progress = 45;
            // Progress 45 lies 25 into the 50-wide range from 20 to 70, so PercentDone is 50.
            Assert.Equal(50, Gauge.PercentDone);
            Gauge.Progress = 90;                        // held at the maximum
            Assert.Equal(70, Gauge.Progress);
            Assert.Equal(100, Gauge.PercentDone);
            Gauge.MaxValue = 10;                        // not below the minimum; the progress follows
            Assert.Equal(20, Gauge.MaxValue);
            Assert.Equal(20, Gauge.Progress);
            Assert.Equal(0, Gauge.PercentDone);         // an empty range
        }

        class CollapseProbe : TCollapsePanel
        {
            public CollapseProbe() : base(null) { }
            /// <summary>
            /// Runs the collapse button's click handler directly, with the panel as the sender.
            /// </summary>
            public void Toggle() { CollapseButtonClick(this); }
        }

        [Fact]
        public void ACollapsePanelShrinksToItsHeaderAndExpandsBackToItsHeight()
        {
            CollapseProbe Panel = new CollapseProbe();      // its height is remembered as it is made (no window sizes it)
            int Height = Panel.Height;
            Panel.Toggle();
            Assert.False(Panel.Expanded);
            Assert.Equal(Panel.HeaderHeight, Panel.Height);
            Panel.Toggle();
            Assert.True(Panel.Expanded);
            Assert.Equal(Height, Panel.Height);
        }

        [Fact]
        public void ADirectoryOutlinePointedBelowAFolderItDoesNotListSelectsTheFolderAbove()
        {
            // A temporary root with a random eight-character suffix, so separate runs do not share
            // a folder.
            string Root = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "p017-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            // Makes Root\a\.c in one call, creating both levels.
            System.IO.Directory.CreateDirectory(System.IO.Path.Combine(Root, "a", ".c"));
            string Saved = Environment.CurrentDirectory;
            try
            {
                TDirectoryOutline Outline = new TDirectoryOutline(null);
                // The outline is given a form as its parent before Directory is set.
                Outline.Parent = new Elrevia.Vcl.Forms.TForm(null, 0, 0);
                // A folder whose name starts with a period is not in the tree: the walk stops above it.
                Outline.Directory = System.IO.Path.Combine(Root, "a", ".c");
                Assert.Equal("a", Outline[Outline.SelectedItem].Text);
            }
            finally
            {
                // The current directory is put back and the whole temporary tree removed, even
                // when an assertion fails.
                Environment.CurrentDirectory = Saved;
                System.IO.Directory.Delete(Root, true);
            }
        }
    }
}
