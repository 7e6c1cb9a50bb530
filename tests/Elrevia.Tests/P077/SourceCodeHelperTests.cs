using System.Reflection;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Instantiations;
using Moq;
using Xunit;

namespace Elrevia.Tests.P077
{
    // The C# code editors read a header with its comments blanked out (SourceCodeHelper.StripComments).
    public class SourceCodeHelperTests
    {
        [Fact]
        public void ABlockCommentEndingInTwoStarsIsClosed()
        {
            MethodInfo strip = typeof(TypeOnRE).Assembly.GetType("SourceCodeHelper")
                .GetMethod("StripComments", BindingFlags.Static | BindingFlags.NonPublic);
            Assert.Equal("          int x;", (string)strip.Invoke(null, new object[] { "/** a **/ int x;" }));
        }

        // A VB.NET member of the given kind whose text, from start to end, is text.
        static Mock<T> VbMember<T>(string text) where T : class
        {
            Mock<EnvDTE.EditPoint> edit = new Mock<EnvDTE.EditPoint>();
            edit.Setup(p => p.GetText(It.IsAny<object>())).Returns(text);
            Mock<EnvDTE.TextPoint> start = new Mock<EnvDTE.TextPoint>();
            start.Setup(p => p.CreateEditPoint()).Returns(edit.Object);
            Mock<T> member = new Mock<T>();
            member.As<EnvDTE.CodeElement>().Setup(e => e.StartPoint).Returns(start.Object);
            member.As<EnvDTE.CodeElement>().Setup(e => e.EndPoint).Returns(new Mock<EnvDTE.TextPoint>().Object);
            return member;
        }

        static bool HasProperty<T>(string editor, T member, SciProperty property)
        {
            object e = System.Activator.CreateInstance(typeof(TypeOnRE).Assembly.GetType(editor), true);
            return (bool)e.GetType().GetMethod("HasProperty").Invoke(e, new object[] { member, property });
        }

        // The VB.NET method editor reads Overridable as virtual and Overrides as override
        [Fact]
        public void AVbOverridableMethodIsVirtualAndNoOverride()
        {
            EnvDTE.CodeFunction f = VbMember<EnvDTE.CodeFunction>("Public Overridable Function F() As Integer\nEnd Function").Object;
            Assert.True(HasProperty("VbMethodEditor", f, SciProperty.Virtual));
            Assert.False(HasProperty("VbMethodEditor", f, SciProperty.Override));
        }

        // The VB.NET property editor reads Default as the default property, not as Overloads
        [Fact]
        public void AVbDefaultPropertyIsTheDefaultAndNotOverloads()
        {
            EnvDTE.CodeProperty p = VbMember<EnvDTE.CodeProperty>("Public Default Property Item(i As Integer) As Integer\nGet\nEnd Get\nEnd Property").Object;
            Assert.True(HasProperty("PropertyModifierEditor2", p, SciProperty.Property_Default));
            Assert.False(HasProperty("PropertyModifierEditor2", p, SciProperty.Overloads));
        }
    }
}
