/*
 * Exercises the OCL check job in-process. Run swaps Console.Out for a StringWriter and calls
 * IdeHost.Jobs064.OclCheck, restoring the console in a finally block. It returns the printed text
 * and hands back the job's exit code. The assembly attribute registers OclPlugin, whose OnPreload
 * loads an OclStore into the extension manager, so that classes named with --class can be created.
 * The tests cover evaluating a constraint on a value, errors placed as line:column, storing a
 * constraint on a model class and reading it back with its links, and how the header registry
 * picks a header.
 */
using System;
using System.IO;
using com.tormera.modules.impl.ocl;
using com.tormera.modules.impl.ocl.cs;
using com.tormera.modules.impl.ocl.cs.haders;
using com.tormera.modules.impl.ocl.model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using uk.ac.kent.cs.ocl20.semantics.model.contexts;
using Xunit;

[assembly: Elrevia.Together.OpenAPI3.ServiceProvider.TogetherPlugin(typeof(Elrevia.Tests.P064.OclPlugin))]

namespace Elrevia.Tests.P064
{
    /// <summary>The job's UML plug-in model extension (classes, constraints), loaded as a plug-in's
    /// OnPreload loads its providers. The extension creates a class as the class diagram's rc:Class,
    /// which the start's 026 module gives; this core's classes are of plain metadata, so it creates
    /// them under their metaclass here too.</summary>
    public class OclPlugin : Elrevia.Together.OpenAPI3.Extensibility.TogetherPlugin
    {
        public override void OnPreload()
        {
            var store = new IdeHost.Jobs064.OclStore();
            // Registers the store itself as the performer for creating a Class under a Project,
            // the way the job's --class option gets its model class made.
            store.addPerformer("Create", "Class", "Project", null, null, null, store);
            Elrevia.Together.OpenAPI3.ModuleManager.ExtensionManagerAccess.Manager.Load(store);
        }
        public override void OnLoad() { }
    }

    // The processor reads the modeling core's model (085), started as the IDE starts it.
    [Collection("TogetherCore")]
    public class OclCheckTests
    {
        /// <summary>
        /// The StartedCore fixture is taken so that the core is started before any test here runs;
        /// the constructor uses nothing from it.
        /// </summary>
        public OclCheckTests(Elrevia.Tests.P081.StartedCore core) { }

        static string Run(out int result, params string[] args)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Output is captured only for the call's duration. The finally restores the real
            // console even if OclCheck throws, so later tests do not write into a dead
            // StringWriter.
            Console.SetOut(output);
            try
            {
                result = IdeHost.Jobs064.OclCheck(args);
            }
            finally
            {
                Console.SetOut(console);
            }
            return output.ToString();
        }

        [Fact]
        public void AnalysesAndEvaluatesAConstraintForSelf()
        {
            int result;
            const string constraint = "context Integer inv positive: self > 0 and Sequence{1..self}->select(i | i mod 2 = 0)->size() = 2";
            // With 5, self > 0 holds, and Sequence{1..5} has the even values 2 and 4, a size of 2,
            // so the invariant is True. With -5 the first conjunct fails, so it is False.
            Assert.Equal("inv positive: True", Run(out result, constraint, "5").Trim());
            Assert.Equal(0, result);
            Assert.Equal("inv positive: False", Run(out result, constraint, "-5").Trim());
        }

        [Fact]
        public void MarksWhatDoesNotParseOrResolveWhereItStands()
        {
            int result;
            // Column 54 is the 1-based position of foo within d.foo(), and an unresolved operation
            // gives exit code 1.
            Assert.Equal("error 1:54: Unknown operation foo of Integer", Run(out result, "context Integer inv: let d = self * 2 in d > 1 and d.foo()", "1").Trim());
            Assert.Equal(1, result);
            // Column 9 is where Robot begins, right after "context ". No value argument is needed
            // for the error to be reported.
            Assert.Equal("error 1:9: Unknown classifier Robot", Run(out result, "context Robot inv: self.age >= 0").Trim());
            // An unclosed parenthesis does not parse; only the line part of the position is
            // checked.
            Assert.StartsWith("error 1:", Run(out result, "context Integer inv: (self").Trim());
        }

        [Fact]
        public void StoresAConstraintOnItsModelClassAndReadsItBackWithItsLinks()
        {
            int result;
            // Link offsets are 0-based: age starts at 25 in the full text after "context Person
            // inv: self.", and at 10 in the stored text "inv: self.age >= 18".
            string output = Run(out result, "context Person inv: self.age >= 18", "--class", "Person", "age:Integer");
            Assert.Equal(new[] { "inv : undefined", "link age at 25", "stored: inv: self.age >= 18", "read back: context Person",
                "read back: inv : undefined", "read back: link age at 10 of the stored text" }, output.Trim().Replace("\r", "").Split('\n'));
            // The class was made with age only, so height does not resolve; column 26 is the
            // 1-based start of height.
            Assert.Equal("error 1:26: Unknown property height of Person", Run(out result, "context Person inv: self.height > 0", "--class", "Person", "age:Integer").Trim());
        }

        [Fact]
        public void WithTheStartsPluginsAModelClassIsMadeAsTheClassDiagramsClassAndLinked()
        {
            // Goes through P081.Host instead of the in-process Run, so the started plug-ins make
            // the class. The offsets count the same way: total starts at 35 in the full text and
            // at 19 in the stored "inv positive: self.total > 0".
            string output = P081.Host.Run("ocl-check", "context Invoice inv positive: self.total > 0", "--class", "Invoice", "total:Integer");
            Assert.Contains("link total at 35", output);
            Assert.Contains("read back: link total at 19 of the stored text", output);
        }

        [Fact]
        public void LinksATypeNamedInTheTextToItsModelClass()
        {
            int result;
            // The type named inside oclIsKindOf is linked as well: Person starts at 37 in the full
            // text and at 22 in the stored text.
            string output = Run(out result, "context Person inv: self.oclIsKindOf(Person)", "--class", "Person", "age:Integer");
            Assert.Equal(new[] { "inv : False", "link Person at 37", "stored: inv: self.oclIsKindOf(Person)", "read back: context Person",
                "read back: inv : False", "read back: link Person at 22 of the stored text" }, output.Trim().Replace("\r", "").Split('\n'));
        }

        [Fact]
        public void HeaderRegistryChoosesTheFactoryByTheConstraintsParent()
        {
            int result;
            // Run first so that the Person class exists in the model before analyse resolves the
            // context below.
            Run(out result, "context Person inv: true", "--class", "Person", "age:Integer");
            OclExpressionCS expression = new OclExpressionCSImpl(null, "context Person inv: true");
            var type = (ModelEntityHolder)((ClassifierContextDecl)new ElreviaOCLProcessor().analyse(expression)[0]).getReferredClassifier();
            Entity project = type.getOwnedElement().getParent();
            // One name is enqueued before each createChildEntity call, in the same order as the
            // calls.
            IdeHost.Jobs064.OclStore.Names.Enqueue("inProject");
            Entity constraint = project.createChildEntity("Constraint", null);
            IdeHost.Jobs064.OclStore.Names.Enqueue("link");
            constraint.createChildEntity("ConstraintLink", null).setParticipants(constraint, type.getOwnedElement());
            // A Constraint under the project, linked to Person by a ConstraintLink, gets a
            // ConstraintEntityHeader whose text is the context line.
            Header header = HeaderRegistry.getInstance().getValidHeader(constraint);
            Assert.IsType<ConstraintEntityHeader>(header);
            Assert.Equal("context Person", header.getText().Trim());
            IdeHost.Jobs064.OclStore.Names.Enqueue("spec");
            // A ValueSpecification created under the constraint gets no header at all.
            Assert.Null(HeaderRegistry.getInstance().getValidHeader(constraint.createChildEntity("ValueSpecification", null)));
        }
    }
}
