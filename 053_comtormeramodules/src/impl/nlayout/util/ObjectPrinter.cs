/*
 * Turns objects into short strings by wrapping a rendering between a prefix and a postfix, which
 * start as a single space and an empty string. Each nested printer renders in its own way and
 * offers one lazily created shared instance through its static getPrinter. Changing the prefix or
 * postfix of that instance therefore alters the output for every caller using it. The list printer
 * hands each element to the shared id printer.
 */
using com.tormera.modules.nlayout.graph;

namespace com.tormera.modules.impl.nlayout.util
{
    public abstract class ObjectPrinter
    {
        public string myPostfix;
        public string myPrefix;

        public abstract string print(object obj);

        public virtual string getPostfix()
        {
            return this.myPostfix;
        }

        public virtual void setPostfix(string postfix)
        {
            this.myPostfix = postfix;
        }

        public virtual string getPrefix()
        {
            return this.myPrefix;
        }

        public virtual void setPrefix(string prefix)
        {
            this.myPrefix = prefix;
        }

        /// <summary>
        /// Concatenates the prefix, the object and the postfix; with the defaults, cover(5) yields
        /// " 5".
        /// </summary>
        public virtual string cover(object toBeCovered)
        {
            return new java.lang.StringBuffer().append(this.myPrefix).append(toBeCovered).append(this.myPostfix).ToString();
        }

        public ObjectPrinter()
        {
            this.myPostfix = "";
            this.myPrefix = " ";
        }

        public class DefaultPrinter : ObjectPrinter
        {
            private static DefaultPrinter instance;

            public override string print(object obj)
            {
                return this.cover(obj);
            }

            public static ObjectPrinter getPrinter()
            {
                if (DefaultPrinter.instance == null) {
                    DefaultPrinter.instance = new DefaultPrinter();
                }
                return DefaultPrinter.instance;
            }
        }

        public class IdedElementPrinter : ObjectPrinter
        {
            private static IdedElementPrinter instance;

            /// <summary>
            /// Prints an id rather than the object. Null becomes " null", a GraphElement or a
            /// GraphElement.Descriptor is replaced by its getId() result, and anything else is
            /// covered as it is. GraphElement is tested first, so an object matching both types
            /// goes through that branch.
            /// </summary>
            public override string print(object obj)
            {
                if (obj == null) {
                    return this.cover("null");
                }
                if (obj is GraphElement) {
                    return this.cover(((GraphElement)obj).getId());
                }
                if (obj is GraphElement.Descriptor) {
                    return this.cover(((GraphElement.Descriptor)obj).getId());
                }
                return this.cover(obj);
            }

            public static ObjectPrinter getPrinter()
            {
                if (IdedElementPrinter.instance == null) {
                    IdedElementPrinter.instance = new IdedElementPrinter();
                }
                return IdedElementPrinter.instance;
            }
        }

        public class ListOfIdedElementsPrinter : ObjectPrinter
        {
            private static ObjectPrinter instance;

            /// <summary>
            /// Casts obj to java.util.List, so any other type fails here. The text comes from
            /// CollectionUtil.printList with the shared id printer; this printer's own prefix and
            /// postfix are not applied, since cover is never called.
            /// </summary>
            public override string print(object obj)
            {
                return CollectionUtil.printList((java.util.List)obj, ObjectPrinter.IdedElementPrinter.getPrinter());
            }

            public static ObjectPrinter getPrinter()
            {
                if (ListOfIdedElementsPrinter.instance == null) {
                    ListOfIdedElementsPrinter.instance = new ListOfIdedElementsPrinter();
                }
                return ListOfIdedElementsPrinter.instance;
            }
        }

        public class NewLinePrinter : ObjectPrinter
        {
            private static ObjectPrinter instance;

            public override string print(object obj)
            {
                return this.cover(obj);
            }

            /// <summary>
            /// The newline postfix is set only when the instance is created. The prefix keeps the
            /// default space, so printing "a" yields a space, the a, then a line break.
            /// </summary>
            public static ObjectPrinter getPrinter()
            {
                if (NewLinePrinter.instance == null) {
                    NewLinePrinter.instance = new NewLinePrinter();
                    NewLinePrinter.instance.setPostfix("\n");
                }
                return NewLinePrinter.instance;
            }
        }
    }
}
