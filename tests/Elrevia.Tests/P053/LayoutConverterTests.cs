using System.Collections;
using com.tormera.modules.nlayout;
using Elrevia.Together.Diagram.Layout.stub;
using Xunit;

namespace Elrevia.Tests.P053
{
    public class LayoutConverterTests
    {
        // A diagram's converter, as DiagramLayoutManager makes it: the algorithm that the layout for
        // printing asks for is one the engine has.
        [Fact]
        public void TheDefaultAlgorithmIsOneOfTheEngines()
        {
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new LServiceManagerWW());
            var converter = new LayoutConverter("diagram-uin", "Class Diagram", new ArrayList(), new ArrayList());
            var names = new System.Collections.Generic.List<string>();
            for (IEnumerator i = converter.getAlgorithmsNames(); i.MoveNext(); ) names.Add((string)i.Current);
            string algorithm = new PropertyManagerImpl(converter).getDefaultAlgorithm();
            Assert.Contains(algorithm, names);
        }
    }
}
