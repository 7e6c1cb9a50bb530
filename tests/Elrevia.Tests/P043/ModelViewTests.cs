using Elrevia.Tests.P081;
using Elrevia.Tests.P085;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.ModelView;
using Xunit;

namespace Elrevia.Tests.P043
{
    /// <summary>The model view, a service of the core (043 is a &lt;Service&gt; and a &lt;Plugin&gt;
    /// of the fixture's Plugins.config) whose view the plug-in's factory makes, shown in a window
    /// under Xvfb.</summary>
    [Collection("TogetherCore")]
    public class ModelViewTests
    {
        public ModelViewTests(StartedCore core) { }

        [Fact]
        public void TheModelViewsTreeShowsANodeForEachPackageOfTheModel()
        {
            PackagePlugin.Store.Name = "Pallets";
            ModelAccess.getInstance().createChildEntity("Package", null);
            int packages = 0;
            for (EntityEnumeration children = ModelAccess.getInstance().childEntities(); children.hasMoreElements(); )
                if (children.next().getUniqueName().getMetaclass() == "Package")
                    packages++;

            Assert.Equal("Elrevia.Together.ModelView.ModelViewService", ModelViewAccess.GetInstance().GetType().FullName);
            // The service shows the view of the factory the module's load set (ModelViewStarter).
            Assert.Same(ModelViewAccess.Factory.CreateModelView(), ((Elrevia.Together.InternalAPI.ModelView.IModelViewService)ModelViewAccess.GetInstance()).GetControl());
            // Other tests' stores add elements of other metaclasses under the model too.
            Assert.InRange(IdeHost.Jobs043.ShowModelView().Length, packages, int.MaxValue);
        }
    }
}
