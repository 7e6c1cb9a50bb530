/*
 * Provides a Test whose setters ignore their arguments and whose getViewer returns null. Its
 * Creator stores the most recently created instance, which getLastCreatedTestImpl hands back.
 */
using System;
using com.tormera.modules.impl.nlayout;

namespace Elrevia.Together.Diagram.Layout.stub {

public class TestImpl : com.tormera.modules.impl.nlayout.Test {

    ////////////////////////// Creator ////////////////////////////

    public class Creator : Test.Creator {
        /// <summary>
        /// This field is static, so it is shared by all Creator instances. It is null until
        /// createTest first runs, and each later call replaces it.
        /// </summary>
        static TestImpl testImplElement = null;

        public virtual Test createTest() {
            testImplElement = new TestImpl();
            return testImplElement;
        }

        public static TestImpl getLastCreatedTestImpl() {
            return testImplElement;
        }
    }

    ///////////////////////////// TestImpl ////////////////////////////

    private TestImpl() {
    }

    ///////////////////////// Setters ///////////////

    public virtual void setGraph(com.tormera.modules.nlayout.graph.Graph graph) {
    }

    public virtual void setDiagramType(com.tormera.modules.nlayout.uml.DiagramType diagramType) {
    }

    public virtual void setPropertyManager(com.tormera.modules.nlayout.adjustment.PropertyManager propertyManager) {
    }

    public virtual Object getViewer() {
        return null;
    }

}

}
