/*
 * Debugging helpers that write the layout's in-between structures to standard error, one element
 * per line, using each element's own string form. The methods nest: printLayeredCCs takes a list
 * of per-component layer maps and hands each map to printLayeredCC, which looks up each layer
 * number and passes that layer's list to printLayereds. printCCSvc hands each vertex list to
 * printCCvc in the same way, and printNeighbours prints each map key followed by its list. No
 * state is kept between calls.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.tormera.modules.impl.nlayout.alg.sugiyama {
    
    [JavaFlags(32)]
    public class Printer {
        
        public static void printLayereds(java.util.List layer) {
            // A null or empty list prints nothing, so callers may pass a map lookup that found no
            // entry.
            if (layer == null || layer.size() == 0) {
                return ;
            }
            for (int i = 0; i < layer.size(); i++) {
                java.lang.System.err.println(layer.get(i));
            }
        }
        
        public static void printLayeredCC(java.util.TreeMap layeredCC) {
            // The bounds come from the map's last and first keys, so the map must not be empty:
            // lastKey and firstKey throw on an empty TreeMap.
            int topMost = ((com.tormera.modules.nlayout.util.MutableInteger)layeredCC.lastKey()).getValue();
            int bottomMost = ((com.tormera.modules.nlayout.util.MutableInteger)layeredCC.firstKey()).getValue();
            // One MutableInteger is reused as the lookup key and reset for each layer number. A
            // layer number with no entry yields null, which printLayereds ignores.
            com.tormera.modules.nlayout.util.MutableInteger current = new com.tormera.modules.nlayout.util.MutableInteger();
            for (int i = topMost; i <= bottomMost; i++) {
                current.setValue(i);
                java.util.List layers = (java.util.List)layeredCC.get(current);
                java.lang.System.err.println(new java.lang.StringBuffer().append("layer no : ").append(i).ToString());
                com.tormera.modules.impl.nlayout.alg.sugiyama.Printer.printLayereds(layers);
            }
        }
        
        public static void printLayeredCCs(java.util.List layeresCCs) {
            for (int i = 0; i < layeresCCs.size(); i++) {
                java.util.TreeMap layeredCC = (java.util.TreeMap)layeresCCs.get(i);
                java.lang.System.err.println(new java.lang.StringBuffer().append("layered cc no : ").append(i).ToString());
                com.tormera.modules.impl.nlayout.alg.sugiyama.Printer.printLayeredCC(layeredCC);
            }
        }
        
        public static void printCCSvc(java.util.List ccs) {
            for (int i = 0; i < ccs.size(); i++) {
                java.lang.System.err.println(new java.lang.StringBuffer().append("cc no i = ").append(i).ToString());
                com.tormera.modules.impl.nlayout.alg.sugiyama.Printer.printCCvc((java.util.List)ccs.get(i));
            }
        }
        
        public static void printCCvc(java.util.List ccVC) {
            for (int i = 0; i < ccVC.size(); i++) {
                java.lang.System.err.println(ccVC.get(i));
            }
        }
        
        public static void printNeighbours(java.util.Map layeredToList) {
            java.util.Iterator neighbours = layeredToList.keySet().iterator();
            while (neighbours.hasNext()) {
                com.tormera.modules.impl.nlayout.alg.sugiyama.Layered layered = (com.tormera.modules.impl.nlayout.alg.sugiyama.Layered)neighbours.next();
                // The cast to object selects the append overload that prints the key's own string
                // form.
                java.lang.System.err.println(new java.lang.StringBuffer().append("--> ").append((object)layered).ToString());
                java.util.List layereds = (java.util.List)layeredToList.get(layered);
                com.tormera.modules.impl.nlayout.alg.sugiyama.Printer.printLayereds(layereds);
            }
        }
        
        [JavaFlags(0)]
        public Printer() {
        }
        
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        [JavaFlags(4227077)]
        virtual public object MemberwiseClone() {
            // ObjectImpl.clone is called only for its effect and its result is ignored; the .NET
            // shallow member copy is what gets returned.
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        
        [JavaFlags(4227073)]
        public override System.String ToString() {
            return ObjectImpl.jloToString(this);
        }
    }
}
