/*
 * Tests the refactoring jobs and the identifier cache against a small Pascal project, written to a
 * fresh temporary folder. A unit declares TShape with an Area method, and a program uses it.
 * Rename and ChangeParams return 0 on success and 1 on refusal, and a refused job must leave the
 * files unchanged. The cache tests check that candidates are files holding the whole identifier,
 * and that a saved cache answers for files whose write time has not changed.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.Studio.Refactoring;
using Xunit;

namespace Elrevia.Tests.P030
{
    [Collection("SciModel")] // they open projects, whose refactoring manager the IDE holds as one service
    public class RefactoringTests
    {
        /// <summary>
        /// The unit spells TShape in both the class declaration and the method implementation, so a
        /// rename must change both.
        /// </summary>
        private const string Shapes = "unit Shapes;\ntype\n  TShape = class\n    function Area(Scale: Integer): Integer;\n  end;\nfunction TShape.Area(Scale: Integer): Integer;\n";
        /// <summary>
        /// Main writes tshape in lower case, so the rename must match regardless of case and write
        /// the new name exactly as given.
        /// </summary>
        private const string Main = "program Main;\nuses Shapes;\nvar Shape: tshape;\nbegin\n  Shape := tshape.Create;\nend.\n";

        private static string Project()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p030-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shapes.pas"), Shapes);
            File.WriteAllText(Path.Combine(folder, "Main.pas"), Main);
            IdeHost.IdeCore.Start();
            return folder;
        }

        [Fact]
        public void RenameReplacesTheIdentifierInEveryFileOfTheProject()
        {
            string folder = Project();

            Assert.Equal(0, IdeHost.Jobs030.Rename(new string[] { folder, "TShape", "TFigure" }));

            Assert.Equal(Shapes.Replace("TShape", "TFigure"), File.ReadAllText(Path.Combine(folder, "Shapes.pas")));
            Assert.Equal("program Main;\nuses Shapes;\nvar Shape: TFigure;\nbegin\n  Shape := TFigure.Create;\nend.\n", File.ReadAllText(Path.Combine(folder, "Main.pas")));
        }

        /// <summary>
        /// Pair declares Scale and Offset as one group sharing a type and adds interface and
        /// implementation sections, so a reorder must rewrite the grouped list in both places.
        /// </summary>
        private const string Pair = "unit Shapes;\ninterface\ntype\n  TShape = class\n    function Area(Scale, Offset: Integer): Integer;\n  end;\nimplementation\nfunction TShape.Area(Scale, Offset: Integer): Integer;\nbegin\n  Result := Scale + Offset;\nend;\nend.\n";

        [Fact]
        public void ChangeParamsReordersTheParametersOfTheDeclarationsAndTheCalls()
        {
            string folder = Project();
            File.WriteAllText(Path.Combine(folder, "Shapes.pas"), Pair);
            File.WriteAllText(Path.Combine(folder, "Main.pas"), "program Main;\nuses Shapes;\nvar Shape: TShape;\nbegin\n  Shape.Area(2, 3);\nend.\n");

            // The old and new parameter lists are passed as text. Swapping them must also swap the
            // call's arguments, so Area(2, 3) becomes Area(3, 2).
            Assert.Equal(0, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Area", "Scale, Offset: Integer", "Offset, Scale: Integer" }));

            Assert.Equal(Pair.Replace("(Scale, Offset: Integer)", "(Offset, Scale: Integer)"), File.ReadAllText(Path.Combine(folder, "Shapes.pas")));
            Assert.Contains("  Shape.Area(3, 2);\n", File.ReadAllText(Path.Combine(folder, "Main.pas")));
        }

        [Fact]
        public void ANewParameterWhoseTypeTheCompilerListsIsRefused()
        {
            string folder = Project();
            File.WriteAllText(Path.Combine(folder, "Shapes.pas"), Pair);

            // Adding Angle is refused with 1, and Shapes.pas keeps its exact text.
            Assert.Equal(1, IdeHost.Jobs030.ChangeParams(new string[] { folder, "Area", "Scale, Offset: Integer", "Scale, Offset, Angle: Integer" }));

            Assert.Equal(Pair, File.ReadAllText(Path.Combine(folder, "Shapes.pas")));
        }

        [Fact]
        public void RenamingANameTheProjectLacksReportsAnErrorAndChangesNothing()
        {
            string folder = Project();

            // TCircle appears in no file, so the job returns 1 and writes nothing.
            Assert.Equal(1, IdeHost.Jobs030.Rename(new string[] { folder, "TCircle", "TRound" }));

            Assert.Equal(Shapes, File.ReadAllText(Path.Combine(folder, "Shapes.pas")));
        }

        [Fact]
        public void TheIdentifierCacheNamesTheFilesThatHoldAWholeIdentifier()
        {
            string folder = Project();
            string shapes = Path.Combine(folder, "Shapes.pas"), main = Path.Combine(folder, "Main.pas");
            IdentifierCache cache = new IdentifierCache(false, Path.Combine(folder, "p.identcache"));
            cache.SetFiles(new string[] { shapes, main });

            // Candidates come back in the order given to SetFiles. Scale occurs only in Shapes,
            // and Shap, a fragment of TShape, matches no file because only whole identifiers
            // count.
            Assert.Equal(new string[] { shapes, main }, cache.FindCandidates("TShape"));
            Assert.Equal(new string[] { shapes }, cache.FindCandidates("Scale"));
            Assert.Empty(cache.FindCandidates("Shap"));

            // A later SetFiles replaces the file list, so Shapes drops out of the answers.
            cache.SetFiles(new string[] { main });
            Assert.Equal(new string[] { main }, cache.FindCandidates("TShape"));
        }

        [Fact]
        public void TheSavedCacheAnswersForUnchangedFilesAndRescansChangedOnes()
        {
            string folder = Project();
            string shapes = Path.Combine(folder, "Shapes.pas"), main = Path.Combine(folder, "Main.pas");
            string cacheFile = Path.Combine(folder, "p.identcache");
            // Both files get the same fixed write time so that the saved cache records it; the
            // later checks change the content independently of that time.
            DateTime written = new DateTime(2020, 1, 1, 12, 0, 0);
            File.SetLastWriteTime(shapes, written);
            File.SetLastWriteTime(main, written);
            IdentifierCache cache = new IdentifierCache(false, cacheFile);
            cache.SetFiles(new string[] { shapes, main });
            cache.FindCandidates("TShape");
            cache.Save(cacheFile);

            // Same write time: the saved identifiers stand. A new write time: the file is read again.
            File.WriteAllText(shapes, "unit Shapes;\n");
            File.SetLastWriteTime(shapes, written);
            File.WriteAllText(main, "program Main;\nvar Circle: TCircle;\n");
            File.SetLastWriteTime(main, written.AddMinutes(1));

            IdentifierCache loaded = new IdentifierCache(false, cacheFile);
            loaded.SetFiles(new string[] { shapes, main });
            // Shapes was rewritten without TShape but kept its old write time, so the saved
            // identifiers still list it. Main got a new time, so it is read again: TCircle is
            // found, and the old TShape is gone.
            Assert.Equal(new string[] { shapes }, loaded.FindCandidates("TShape"));
            Assert.Equal(new string[] { main }, loaded.FindCandidates("TCircle"));
        }
    }
}
