/*
 * Holds the inputs of a usage search: the elements to search for, each mapped to the file it was
 * taken from, the search scope, and seven option flags. The elements live in a java.util.Hashtable
 * keyed by element, so adding an element again replaces its context file, and iteration follows
 * the table's order rather than the order of insertion. getElements wraps the key enumeration in
 * ElementEnumeration so that callers get SciElement values directly. ToString prints a one-line
 * summary of the elements, flags and scope.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;
using java.util;
using System.ComponentModel;

namespace com.elrevia.refactoring.service.sfu
{
    public class SfuParameters
    {
        /// <summary>
        /// Maps each SciElement to its context SciFile; the key set is the list of elements to
        /// search.
        /// </summary>
        private Hashtable elements;

        private Scope scope;

        /// <summary>
        /// Of the seven option flags, only optionUsages is set to true by the constructor; the
        /// other six keep the default false until their setters are called.
        /// </summary>
        private bool optionUsages;

        private bool optionMembers;

        private bool optionDerived;

        private bool optionOverriding;

        private bool optionImplementing;

        private bool optionImports;

        private bool optionSkipSelf;

        /// <summary>
        /// Stored separately from scope, so setScopeEnabled(false) leaves the chosen scope as it
        /// is, and getScope still returns it.
        /// </summary>
        private bool scopeEnabled;

        /// <summary>
        /// Defaults: an empty element table, PROJECT scope, scope enabled and usages on.
        /// </summary>
        public SfuParameters()
        {
            this.elements = new Hashtable();
            this.scope = Scope.PROJECT;
            this.scopeEnabled = true;
            this.optionUsages = true;
        }

        /// <summary>
        /// java.util.Hashtable rejects null keys and null values, so both the element and the
        /// contextFile must be non-null. Adding the same element twice keeps one entry, holding the
        /// later file.
        /// </summary>
        public virtual void addElement(SciElement element, SciFile contextFile)
        {
            this.elements.put((object)element, (object)contextFile);
        }

        /// <summary>
        /// Returns null for an element that was never added, because Hashtable.get returns null for
        /// an absent key.
        /// </summary>
        public virtual SciFile getContextFile(SciElement element)
        {
            return (SciFile)this.elements.get((object)element);
        }

        /// <summary>
        /// Each call makes a new enumeration over the current keys, so a caller can walk the
        /// elements more than once.
        /// </summary>
        public virtual SciElementEnumeration getElements()
        {
            Enumeration enumeration = this.elements.keys();
            return new SfuParameters.ElementEnumeration(this, enumeration);
        }

        public virtual bool getOptionUsages()
        {
            return this.optionUsages;
        }

        public virtual void setOptionUsages(bool optionUsages)
        {
            this.optionUsages = optionUsages;
        }

        public virtual bool getOptionMembers()
        {
            return this.optionMembers;
        }

        public virtual void setOptionMembers(bool optionMembers)
        {
            this.optionMembers = optionMembers;
        }

        public virtual bool getOptionDerived()
        {
            return this.optionDerived;
        }

        public virtual void setOptionDerived(bool optionDerived)
        {
            this.optionDerived = optionDerived;
        }

        public virtual bool getOptionOverriding()
        {
            return this.optionOverriding;
        }

        public virtual void setOptionOverriding(bool optionOverriding)
        {
            this.optionOverriding = optionOverriding;
        }

        public virtual bool getOptionImplementing()
        {
            return this.optionImplementing;
        }

        public virtual void setOptionImplementing(bool optionImplementing)
        {
            this.optionImplementing = optionImplementing;
        }

        public virtual bool getOptionImports()
        {
            return this.optionImports;
        }

        public virtual void setOptionImports(bool optionImports)
        {
            this.optionImports = optionImports;
        }

        public virtual bool getOptionSkipSelf()
        {
            return this.optionSkipSelf;
        }

        public virtual void setOptionSkipSelf(bool optionSkipSelf)
        {
            this.optionSkipSelf = optionSkipSelf;
        }

        public virtual Scope getScope()
        {
            return this.scope;
        }

        public virtual void setScope(Scope scope)
        {
            this.scope = scope;
        }

        public virtual void setScopeEnabled(bool value)
        {
            this.scopeEnabled = value;
        }

        public virtual bool getScopeEnabled()
        {
            return this.scopeEnabled;
        }

        /// <summary>
        /// Example: with elements whose qualified names are a.A and b.B, default options and
        /// PROJECT scope, the result reads "SfuParameters Elements=a.A,b.B UsagesAsSuch=Y;
        /// UsagesOfMembers=N; UsagesOfDerived=N; Overriding=N; Implementing=N; Imports=N;
        /// SkipSelf=N; Scope=PROJECT". The two names may appear in either order.
        /// </summary>
        public override string ToString()
        {
            StringBuffer stringBuffer = new StringBuffer("SfuParameters ");
            stringBuffer.append("Elements=");
            // The flag is true only before the first name, so commas go between names and never
            // before the first one. An empty table gives "Elements=" followed directly by the
            // options.
            bool flag = true;
            Enumeration enumeration = this.elements.keys();
            while (enumeration.hasMoreElements())
            {
                if (!flag)
                {
                    stringBuffer.append(",");
                }
                flag = false;
                stringBuffer.append(((SciElement)enumeration.nextElement()).getQualifiedName());
            }
            // Each option prints Y when it is set and N otherwise, followed by a semicolon.
            stringBuffer.append(" UsagesAsSuch=" + (!this.optionUsages ? "N" : "Y") + ";");
            stringBuffer.append(" UsagesOfMembers=" + (!this.optionMembers ? "N" : "Y") + ";");
            stringBuffer.append(" UsagesOfDerived=" + (!this.optionDerived ? "N" : "Y") + ";");
            stringBuffer.append(" Overriding=" + (!this.optionOverriding ? "N" : "Y") + ";");
            stringBuffer.append(" Implementing=" + (!this.optionImplementing ? "N" : "Y") + ";");
            stringBuffer.append(" Imports=" + (!this.optionImports ? "N" : "Y") + ";");
            stringBuffer.append(" SkipSelf=" + (!this.optionSkipSelf ? "N" : "Y") + ";");
            stringBuffer.append(" Scope=").append((object)this.scope);
            return stringBuffer.ToString();
        }

        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone()
        {
            ObjectImpl.clone((object)this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Closed set of three search scopes compared by reference. The private constructor stops
        /// any code outside this class from creating other values, and ToString returns the
        /// upper-case id that the summary prints.
        /// </summary>
        [JavaFlags(41)]
        public class Scope
        {
            public static readonly Scope SOLUTION = new Scope("SOLUTION");

            public static readonly Scope PROJECT = new Scope("PROJECT");

            public static readonly Scope CURRENT_FILE = new Scope("CURRENT_FILE");

            private string id;

            private Scope(string id)
            {
                this.id = id;
            }

            public override string ToString()
            {
                return this.id;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object)this);
                return base.MemberwiseClone();
            }
        }

        /// <summary>
        /// Adapts the table's key enumeration to SciElementEnumeration. nextSciElement,
        /// nextSciObject and nextElement all advance the same cursor, so mixing them still takes
        /// each element once.
        /// </summary>
        [JavaFlags(32)]
        [Inner]
        [JavaInterfaces("1;com/elrevia/tg/sci/enums/SciElementEnumeration;")]
        public class ElementEnumeration : SciElementEnumeration
        {
            [EditorBrowsable(EditorBrowsableState.Never)]
            [JavaFlags(32770)]
            private SfuParameters outer;

            [JavaFlags(16)]
            public readonly Enumeration enumeration;

            public virtual SciElement nextSciElement()
            {
                // The cast holds because addElement only stores SciElement keys.
                return (SciElement)this.enumeration.nextElement();
            }

            public virtual SciObject nextSciObject()
            {
                return (SciObject)this.enumeration.nextElement();
            }

            public virtual bool hasMoreElements()
            {
                return this.enumeration.hasMoreElements();
            }

            public virtual object nextElement()
            {
                return this.enumeration.nextElement();
            }

            public ElementEnumeration(SfuParameters outer, Enumeration enumeration)
            {
                this.outer = outer;
                if (outer == null)
                    ObjectImpl.getClass((object)outer);
                this.enumeration = enumeration;
            }

            [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
            [JavaFlags(4227077)]
            public virtual object MemberwiseClone()
            {
                ObjectImpl.clone((object)this);
                return base.MemberwiseClone();
            }

            [JavaFlags(4227073)]
            public override string ToString()
            {
                return ObjectImpl.jloToString((object)this);
            }
        }
    }
}
