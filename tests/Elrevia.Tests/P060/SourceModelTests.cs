using System;
using System.IO;
using Elrevia.SCI;
using Xunit;

namespace Elrevia.Tests.P060
{
    // As the sci-start and sci-list jobs on a Pascal folder: the start registers 060's plug-in
    // through SciGate, the folder's units are parsed by 037's parser and listed through the model.
    [Collection("SciModel")]
    public class SourceModelTests
    {
        internal static string Folder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "p060-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "Shapes.pas"), "unit Shapes;\n\ninterface\n\ntype\n  TShape = class\n  private\n    FName: string;\n    FParent: TShape;\n  public\n    constructor Create(AParent: TShape);\n    function Area: Double; virtual;\n    property Name: string read FName;\n  end;\n\nimplementation\n\nconstructor TShape.Create(AParent: TShape);\nbegin\n  FParent := AParent;\nend;\n\nfunction TShape.Area: Double;\nbegin\n  Result := 0;\nend;\n\nend.\n");
            File.WriteAllText(Path.Combine(folder, "Circles.pas"), "unit Circles;\n\ninterface\n\nuses Shapes;\n\ntype\n  TCircle = class(TShape)\n  private\n    FRadius: Double;\n  public\n    function Area: Double; override;\n  end;\n\nimplementation\n\nfunction TCircle.Area: Double;\nbegin\n  Result := 3.14 * FRadius * FRadius;\nend;\n\nend.\n");
            IdeHost.IdeCore.Start();
            return folder;
        }

        internal static string Run(IdeHost.Job job, params string[] args)
        {
            TextWriter saved = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                Assert.Equal(0, job(args));
            }
            finally
            {
                Console.SetOut(saved);
            }
            return output.ToString().Replace("\r", "");
        }

        [Fact]
        public void SciListListsAPascalFoldersUnitsClassesAndMembers()
        {
            string folder = Folder();
            Assert.True(SciModelAccess.Model.IsLanguageSupported(SciLanguage.Delphi));

            string output = Run(IdeHost.Jobs077.SciList, folder);

            Assert.Contains("Class Shapes.TShape\n  Field FName : string\n  Field FParent : TShape\n  Constructor Create(Shapes.TShape) : \n  Method Area() : Double\n  Property Name : string\n", output);
            Assert.Contains("Class Circles.TCircle extends Shapes.TShape\n  Field FRadius : Double\n  Method Area() : Double\n", output);
            Assert.Contains("UnitClass Shapes.@unitclass\n", output);
        }
    

        [Fact]
        public void SciRenameOfAPascalClassRewritesItsDeclarationAndTheOtherUnitsReferences()
        {
            string folder = Folder();

            string output = Run(IdeHost.Jobs077.SciRename, "Shapes.TShape", "TFigure", folder);

            Assert.StartsWith("renamed to Shapes.TFigure\n", output);
            string shapes = File.ReadAllText(Path.Combine(folder, "Shapes.pas")).Replace("\r", "");
            Assert.Contains("  TFigure = class\n", shapes);
            Assert.Contains("constructor TFigure.Create(AParent: TFigure);", shapes);
            Assert.DoesNotContain("TShape", shapes);
            Assert.Contains("TCircle = class(TFigure)", File.ReadAllText(Path.Combine(folder, "Circles.pas")));
        }

        // sci-move's copy of a Pascal class: its text, to the ';' of its declaration, parses in the
        // generic factory's scratch unit, and its routines go into the unit's empty implementation.
        [Fact]
        public void SciMovesCopyOfAPascalClassParsesWithItsImplementations()
        {
            string folder = Folder();
            Run(IdeHost.Jobs077.SciList, folder);
            SciClass shape = null;
            foreach (SciProject p in SciModelAccess.Model.Projects())
                shape = shape ?? p.FindClass("Shapes.TShape");

            SciClass copy = (SciClass)((SciObject)shape).Copy();

            string text = ((SciObject)copy.Parts[0]).ContainingFile.GetText().Replace("\r", "");
            Assert.StartsWith("unit Untitled;", text);
            Assert.Contains("  end;\n\nimplementation\nconstructor TShape.Create(AParent: TShape);", text);
        }
    }
}
