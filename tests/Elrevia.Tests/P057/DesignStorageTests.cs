/*
 * Runs the design model against a temporary solution and checks how its packages and diagrams
 * reach disk and come back. It covers a package's data file, a package loaded from a nested
 * library folder, and a diagram saved, unloaded and re-read. It also checks a diagram written by
 * the standalone saver and read by the loader, and the created-element delta of change events.
 * Each test swaps in a project group rooted at a fresh temporary folder through OpenSolution and
 * restores the previous group in a finally block with CloseSolution, so the two are called in that
 * order and in pairs.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Tests.P081;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.DesignModel.DSModel.Impl;
using Xunit;

namespace Elrevia.Tests.P057
{
    /// <summary>
    /// The design storage on the started core: the model publishes itself, and a package writes an
    /// element's properties to its data file.
    /// </summary>
    [Collection("TogetherCore")]
    public class DesignStorageTests
    {
        public DesignStorageTests(StartedCore core)
        {
            // the services that Config/Plugins.config starts with 057 (the test core's config
            // does not list it)
            if (!(DesignModelAccess.Model is DSModelImpl))
            {
                // Runs only while the model is some other implementation, so a later instance of
                // this class finds it in place and skips it.
                DSModelInitializer.Init();
                new Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.UndoProvider();
            }
        }

        /// <summary>
        /// The project group in force before OpenSolution, held so CloseSolution can restore it; it
        /// is null until OpenSolution runs.
        /// </summary>
        IdeHost.FileProjectGroup group;

        // a library package's files live in the solution's LibrarySupport folder
        string OpenSolution()
        {
            IdeHost.FileModuleServices modules = (IdeHost.FileModuleServices)ElreviaIDE.ModuleServices;
            group = modules.ProjectGroup;
            // A unique folder per call, so tests do not see each other's files.
            string folder = Path.Combine(Path.GetTempPath(), "p057-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            modules.ProjectGroup = new IdeHost.FileProjectGroup(Path.Combine(folder, "Storage.groupproj"));
            return folder;
        }

        void CloseSolution()
        {
            ((IdeHost.FileModuleServices)ElreviaIDE.ModuleServices).ProjectGroup = group;
        }

        [Fact]
        public void APackageWritesItsElementsPropertiesToItsDataFile()
        {
            IDSModel model = DesignModelAccess.Model;
            Assert.IsType<DSModelImpl>(model);

            string folder = OpenSolution();
            try
            {
                IDSPackage package = model.CreatePackage(null, "P057Lib", "P057Lib", "P057Lib", true);
                // The new package is registered at once: a lookup by its uid gives back the same
                // instance.
                Assert.Same(package, model.FindByUid(package.Uid));
                IDSDiagramElement node = package.CreateNode("Class", package);
                node.setProperty("stereotype", "storage-test");
                // an element made with no parent belongs to the package itself
                IDSDiagramElement top = package.CreateNode("Class", null);
                Assert.True(new ArrayList(package.GetChildElements()).Contains(top));
                // Writing the storage file is what clears the dirty flag checked at the end.
                model.SaveStorageFile(package);

                string dataFile = package.GetDataFile();
                Assert.StartsWith(folder, dataFile);
                Assert.True(File.Exists(dataFile), dataFile);
                string text = File.ReadAllText(dataFile);
                // Both nodes appear as node elements keyed by uid, with the property written as a
                // name and value pair.
                Assert.Contains("<node uin=\"" + node.Uid + "\">", text);
                Assert.Contains("<property name=\"stereotype\" value=\"storage-test\" />", text);
                Assert.Contains("<node uin=\"" + top.Uid + "\">", text);
                Assert.False(package.isDirty());
            }
            finally
            {
                CloseSolution();
            }
        }

        [Fact]
        public void APackageThreeLevelsDeepIsLoadedFromItsFolder()
        {
            IDSModel model = DesignModelAccess.Model;
            OpenSolution();
            try
            {
                // The folder sits three levels deep under the project's library support folder and
                // is created first, so the branch has a place on disk to be loaded from.
                string folder = Path.Combine(IdeCoreAccess.ProjectManager.GetLibrarySupportFolderPath("P057Branch"), "a", "b", "c");
                Directory.CreateDirectory(folder);
                // The package's unique name combines the project, the dotted path a.b.c matching
                // the folders, and lib.
                string puin = UniqueNameUtil.buildPackagePUIN("P057Branch", "a.b.c", "lib");
                model.LoadDiagramBranch(puin, false);
                IDSPackage package = model.FindByUid(puin) as IDSPackage;
                Assert.NotNull(package);
                // The package path may end with a separator, so it is trimmed before comparing.
                Assert.Equal(folder, package.Path.TrimEnd(Path.DirectorySeparatorChar));
            }
            finally
            {
                CloseSolution();
            }
        }

        [Fact]
        public void ADiagramSavedToItsFileIsLoadedBackFromIt()
        {
            IDSModel model = DesignModelAccess.Model;
            string folder = OpenSolution();
            try
            {
                IDSPackage package = model.CreatePackage(null, "P057Diagrams", "P057Diagrams", "P057Diagrams", true);
                IDSDiagram diagram = model.CreateDiagram(package, Guid.NewGuid().ToString("N"), "Shapes.txvcls", "ClassDiagram");
                // A reference to the class Circle, stored in the file under the referenced uin
                // checked below.
                IDSDiagramElement reference = diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), "Circle", "Class");
                reference.setProperty("Left", "20");
                model.SaveStorageFile(diagram);
                Assert.False(diagram.isDirty());
                Assert.StartsWith(folder, diagram.GetDataFile());
                Assert.Contains("<reference referencedUin=\"design:Class:::Circle\">", File.ReadAllText(diagram.GetDataFile()));

                model.UnloadDiagram(diagram);
                // Unloading drops the diagram's elements from the uid lookup, while the diagram
                // object itself stays usable.
                Assert.Null(model.FindByUid(reference.Uid));
                // asked for its children, the diagram reads them back from its file
                IDSDiagramElement loaded = null;
                foreach (IDSDiagramElement element in diagram.GetChildElements())
                    if (element.IsReference) loaded = element;
                Assert.NotNull(loaded);
                Assert.Equal("Circle", loaded.OriginUid);
                Assert.Equal("20", loaded.getProperty("Left"));
            }
            finally
            {
                CloseSolution();
            }
        }

        [Fact]
        public void TheOtherVersionsSaverWritesADiagramItsLoaderReadsBack()
        {
            IDSModel model = DesignModelAccess.Model;
            string folder = OpenSolution();
            try
            {
                IDSPackage package = model.CreatePackage(null, "P057Data", "P057Data", "P057Data", true);
                IDSDiagram diagram = model.CreateDiagram(package, Guid.NewGuid().ToString("N"), "Data.txvcls", "ClassDiagram");
                diagram.CreateReference(diagram, Guid.NewGuid().ToString("N"), "Circle", "Class").setProperty("Left", "20");
                IDSDiagramElement link = diagram.CreateLink(diagram, Guid.NewGuid().ToString("N"));
                link.setSource("Circle");
                link.setDestination("Square");
                string file = Path.Combine(folder, "Data.xml");
                // The standalone saver writes to a file chosen here rather than to the diagram's
                // own data file.
                new DiagramDataSaver(diagram, file).SaveDiagram();

                diagram.Clear();
                Assert.Empty(diagram.GetChildElements());
                // a file of another diagram is not read into this one
                Assert.Null(new DiagramDataLoader(model.CreateDiagram(package, "other", "Other.txvcls", "ClassDiagram"), file).DSDiagram);
                new DiagramDataLoader(diagram, file).Load();
                IDSDiagramElement reference = null, loadedLink = null;
                foreach (IDSDiagramElement element in diagram.GetChildElements())
                    if (element.IsReference) reference = element; else loadedLink = element;
                Assert.Equal("Circle", reference.OriginUid);
                Assert.Equal("20", reference.getProperty("Left"));
                Assert.Equal("Circle", loadedLink.getSource());
                Assert.Equal("Square", loadedLink.getDestination());
            }
            finally
            {
                CloseSolution();
            }
        }

        [Fact]
        public void AChangeEventCarriesWhatWasCreatedSinceTheLastOne()
        {
            IDSModel model = DesignModelAccess.Model;
            // Fires once before subscribing, so elements created earlier do not show up in the
            // first delta.
            model.FireChangeEvent();
            ArrayList created = new ArrayList();
            DSChangeHandler handler = delegate(IDSDelta delta)
            {
                foreach (object uin in delta.getCreatedElements())
                    created.Add(uin);
            };
            model.Changed += handler;
            OpenSolution();
            try
            {
                IDSPackage package = model.CreatePackage(null, "P057Events", "P057Events", "P057Events", true);
                model.FireChangeEvent();
                Assert.NotEmpty(created);
                // the delta starts again after each event
                created.Clear();
                model.FireChangeEvent();
                Assert.Empty(created);
            }
            finally
            {
                // Unsubscribes so the handler does not keep adding to created during later tests.
                model.Changed -= handler;
                CloseSolution();
            }
        }
    }
}
