/*
 * Opens the element choosers against the model of the shared core. AddPackage is an undoable
 * command that creates a package entity through ModelAccess; each test first sets the package's
 * name on P085.PackagePlugin.Store. Nodes shows a chooser and counts the top-level nodes of its
 * tree, and Find searches a control tree for the first control of a type. Adding one package must
 * add one node, and the advanced chooser must list its preselected element.
 */
using System.Windows.Forms;
using Elrevia.Tests.P081;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Xunit;

namespace Elrevia.Tests.P038
{
    /// <summary>The element chooser opens on the started core's model: its layout comes from the
    /// resources 038 ships, and its tree lists the model's packages.</summary>
    [Collection("TogetherCore")]
    public class ElementChooserTests
    {
        public ElementChooserTests(StartedCore core) { }

        class AddPackage : IUndoableCommand
        {
            public string Description { get { return "add package"; } }
            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts() { return new Elrevia.Together.OpenAPI3.Undo.IUndoContext[0]; }
            public void Execute() { ModelAccess.getInstance().createChildEntity("Package", null); }
        }

        static int Nodes(ElementChooser chooser)
        {
            using (chooser)
            {
                chooser.Show();
                // DoEvents lets the shown form process its pending messages before its handle,
                // title and tree are checked. The using block disposes the chooser after Close.
                Application.DoEvents();
                Assert.True(chooser.IsHandleCreated);
                Assert.Equal("Choose Element", chooser.Text);
                Assert.Null(chooser.SelectedElement);
                int nodes = Find<TreeView>(chooser.Controls).Nodes.Count;
                chooser.Close();
                return nodes;
            }
        }

        [Fact]
        public void TheChooserOpensWithANodeForAPackageAddedToTheModel()
        {
            int before = Nodes(new ElementChooser());
            P085.PackagePlugin.Store.Name = "Chosen";
            CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new AddPackage());
            Assert.Equal(before + 1, Nodes(new ElementChooser()));
        }

        static T Find<T>(Control.ControlCollection controls) where T : Control
        {
            // The search is depth-first in control order: a control's children are searched before
            // its next sibling, and null comes back when no control matches.
            foreach (Control control in controls)
            {
                T found = control as T ?? Find<T>(control.Controls);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void WithTheStartsPluginsTheChooserJobListsThePackagesInTheirProject()
        {
            // The job's output nests the packages named on its command line under the IdeHost
            // project node.
            string output = Host.Run("together-chooser", "Ledgers", "Invoices");
            Assert.Contains("ElementChooser open: True \"Choose Element\"\n  node: IdeHost\n    node: Ledgers\n    node: Invoices\n", output.Replace("\r", ""));
        }

        [Fact]
        public void TheAdvancedChooserOpensWithThePreselectedElementListedAndOkOff()
        {
            P085.PackagePlugin.Store.Name = "Preselected";
            CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new AddPackage());
            Element package = null;
            // The top-level model entities are searched for the package by the name set above;
            // package stays null if none has that name.
            for (EntityEnumeration children = ModelAccess.getInstance().childEntities(); children.hasMoreElements(); )
            {
                Entity child = children.next();
                if (child.getUniqueName().getName() == "Preselected")
                    package = child;
            }
            var selected = new ElementCollection(new Element[] { package });

            using (var chooser = new AdvancedElementChooser("Choose", selected, null))
            {
                chooser.Show();
                Application.DoEvents();
                Assert.True(Find<TreeView>(chooser.Controls).Nodes.Count > 0);
                Assert.Equal(1, Find<ListBox>(chooser.Controls).Items.Count);
                // The OK button is found as the form's AcceptButton and is expected to be disabled
                // when the chooser opens.
                Assert.False(((Button)chooser.AcceptButton).Enabled);
                chooser.Close();
            }
        }
    }
}
