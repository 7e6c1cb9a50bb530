// Stands in for the native IDE core: the jobs of the layout engine (053). The engine is started as
// LayoutConverter starts it: the stub service manager, a layout manager for the diagram type, the
// id generator; the graph comes from a file instead of a diagram.
using System;
using System.IO;
using com.tormera.modules.nlayout;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.graph.edge;
using com.tormera.modules.nlayout.identification;
using Elrevia.Together.Diagram.Layout.stub;

namespace IdeHost
{
    public static class Jobs053
    {
        /// <summary>The graph of a file ("node name width height", "edge from to"), given to a
        /// new layout manager as created elements. names maps each name to its info.</summary>
        public static LayoutManager LoadGraph(string file, java.util.Map names)
        {
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new LServiceManagerWW());
            LayoutFactoryManager factories = LayoutAccess.getLayoutFactoryManager();
            LayoutFactory factory = factories.getLayoutFactory();
            LayoutManager manager = factory.createLayoutManager(factory.getDiagramType("CLASS"), LayoutAccess.getUtilManager().getDefaultPropertyManager());
            IdGenerator ids = factories.getIdentificationFactory().createIdGenerator();
            manager.setIdGenerator(ids);
            GraphElementFactory elements = factories.getGraphElementFactory();
            InfoStore created = elements.createInfoStore();
            foreach (string line in File.ReadAllLines(file))
            {
                string[] w = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (w.Length == 4 && w[0] == "node")
                {
                    Vertex.Info v = elements.createVertexInfo(ids.getWhiteId(), new java.awt.Point(0, 0), new java.awt.Dimension(int.Parse(w[2]), int.Parse(w[3])));
                    created.addVertexInfo(v);
                    names.put(w[1], v);
                }
                else if (w.Length == 3 && w[0] == "edge")
                {
                    Edge.Info e = elements.createEdgeInfo(ids.getWhiteId(), ((GraphElement.Info)names.get(w[1])).getId(), ((GraphElement.Info)names.get(w[2])).getId());
                    // A new link is one straight line, as a diagram hands it over.
                    java.util.List body = new java.util.ArrayList();
                    body.add(elements.createEdgeSegmentLine(new java.awt.Point(0, 0), new java.awt.Point(0, 0)));
                    e.setBody(body);
                    created.addEdgeInfo(e);
                    names.put(w[1] + "->" + w[2], e);
                }
            }
            manager.selectedGroupCreated(created, false);
            return manager;
        }

        /// <summary>Each name with its position and size, or its routed points.</summary>
        public static string Print(InfoStore laidOut, java.util.Map names)
        {
            var text = new System.Text.StringBuilder();
            java.util.Map byId = new java.util.HashMap();
            for (java.util.Iterator i = laidOut.vertexInfos(); i.hasNext(); ) { var v = (Vertex.Info)i.next(); byId.put(v.getId(), v); }
            for (java.util.Iterator i = laidOut.edgeInfos(); i.hasNext(); ) { var e = (Edge.Info)i.next(); byId.put(e.getId(), e); }
            for (java.util.Iterator i = new java.util.TreeMap(names).entrySet().iterator(); i.hasNext(); )
            {
                var entry = (java.util.Map.Entry)i.next();
                object info = byId.get(((GraphElement.Info)entry.getValue()).getId());
                if (info is Vertex.Info v)
                    text.AppendFormat("  {0} at {1},{2} size {3}x{4}\n", entry.getKey(), v.getX(), v.getY(), v.getWidth(), v.getHeight());
                else if (info is Edge.Info e)
                {
                    text.AppendFormat("  {0}:", entry.getKey());
                    bool first = true;
                    for (java.util.Iterator s = e.getBody().iterator(); s.hasNext(); )
                        if (s.next() is EdgeSegmentLine line)
                        {
                            if (first) text.AppendFormat(" {0},{1}", line.getOutPoint().x, line.getOutPoint().y);
                            text.AppendFormat(" {0},{1}", line.getInPoint().x, line.getInPoint().y);
                            first = false;
                        }
                    text.Append('\n');
                }
            }
            return text.ToString();
        }

        /// <summary>file [algorithm ...]: lays the graph out with each algorithm (all registered
        /// ones by default) and prints the positions and the routed edge points.</summary>
        public static int Layout(string[] args)
        {
            if (args.Length < 1) { Console.Error.WriteLine("layout-graph file [algorithm ...]"); return 2; }
            if (LayoutAccess.getServiceManager() == null) LayoutAccess.setServiceManager(new LServiceManagerWW());
            var algorithms = new System.Collections.Generic.List<string>();
            for (int i = 1; i < args.Length; i++) algorithms.Add(args[i]);
            if (algorithms.Count == 0)
                for (java.util.Enumeration services = LayoutAccess.getServiceManager().services(java.lang.Class.FromType(typeof(com.tormera.modules.nlayout.algorithm.Algorithm))); services.hasMoreElements(); )
                    algorithms.Add(((LService)services.nextElement()).getPropertyValue("handler"));
            foreach (string algorithm in algorithms)
            {
                java.util.Map names = new java.util.HashMap();
                LayoutManager manager = LoadGraph(args[0], names);
                InfoStore laidOut = manager.doLayout(LayoutAccess.getLayoutFactoryManager().getEventFactory().createLayoutRequest(algorithm));
                Console.WriteLine(algorithm + ":");
                Console.Write(laidOut == null ? "  no layout\n" : Print(laidOut, names));
            }
            return 0;
        }

        /// <summary>file name name ...: lays the graph out, then lays out again only the named
        /// vertices (as the diagram's partial layout does) and prints what moved.</summary>
        public static int LayoutPartial(string[] args)
        {
            if (args.Length < 3) { Console.Error.WriteLine("layout-partial file name name ..."); return 2; }
            java.util.Map names = new java.util.HashMap();
            LayoutManager manager = LoadGraph(args[0], names);
            manager.doLayout(LayoutAccess.getLayoutFactoryManager().getEventFactory().createLayoutRequest());
            java.util.List ids = new java.util.ArrayList();
            for (int i = 1; i < args.Length; i++)
                ids.add(((GraphElement.Info)names.get(args[i])).getId());
            InfoStore laidOut = manager.doPartialLayout(ids);
            Console.Write(laidOut == null ? "  no layout\n" : Print(laidOut, names));
            return 0;
        }
    }
}
