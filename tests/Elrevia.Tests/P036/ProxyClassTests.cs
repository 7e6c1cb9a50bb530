/*
 * Walks one run-time class through its life. CreateSubClass derives a named proxy class from
 * TDataModule's class reference, and ConstructSubClass builds an instance of it. Methods are
 * added, renamed and destroyed by name. The class is then renamed and finally freed with
 * DestroySubClass, after which the instance no longer counts as a proxy.
 */
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.Proxies;
using Unit = Elrevia.Vcl.Design.Proxies.Unit;
using Xunit;

namespace Elrevia.Tests.P036
{
    /// <summary>A designed root's class is made at run time (the Proxies unit), renamed, given methods and freed.</summary>
    public class ProxyClassTests
    {
        [Fact]
        public void ARunTimeSubclassIsNamedBuiltAndGivenMethodsUntilFreed()
        {
            ClassReference Ancestor = Elrevia.Delphi.Units.System.ClassOfTypeHandle(typeof(TDataModule).TypeHandle);
            ClassReference Class = Unit.CreateSubClass(Ancestor, "TDataModule1", "Unit1");
            Assert.True(Unit.IsProxyClass(Class));
            Assert.False(Unit.IsProxyClass(Ancestor));
            Assert.Equal("TDataModule1", TObjectHelper.ClassName(Class));
            var Module = (TDataModule)Unit.ConstructSubClass(Class, new TDataModule(null, 0, default(TCreateNewMarker)), 0, default(TCreateNewMarker));
            Assert.IsAssignableFrom<TDataModule>(Module);
            Assert.True(Unit.IsProxyClass(Module));

            var Click = Unit.CreateSubClassMethod(Module, "Button1Click");
            // Asking again for an existing method name gives the same method, and MethodAddress on
            // the class finds it under that name.
            Assert.Same(Click, Unit.CreateSubClassMethod(Module, "Button1Click"));
            Assert.Same(Click, TObjectHelper.MethodAddress(Class, "Button1Click"));
            Unit.RenameSubClassMethod(Module, Click, "SaveClick");
            Assert.Equal("SaveClick", TObjectHelper.MethodName(Class, Click));
            Unit.DestroySubClassMethod(Module, Click);
            Assert.Null(TObjectHelper.MethodAddress(Class, "SaveClick"));

            Unit.RenameSubClass(Module, "TMainModule", "");
            Assert.Equal("TMainModule", TObjectHelper.ClassName(Class));
            // The class is already a proxy, so turning it into one again throws EProxyError.
            Assert.Throws<EProxyError>(() => Unit.ChangeToProxyClass(Class));
            Unit.DestroySubClass(Class);
            Assert.False(Unit.IsProxyClass(Module));
        }
    }
}
