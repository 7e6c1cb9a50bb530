/*
 * Static helpers over the Sci code model: inheritance tests, class and member lookups (optionally
 * through base classes), collection of all members along a hierarchy, finding the call around a
 * reference, and building textual element keys. Hierarchy walks go depth first through
 * getExtendsList and then getImplementsList, and carry a visited set so that an ancestor reached
 * twice is not scanned again. allMembers fills a static MemberCollector with pooled MemberEntry
 * objects; createEnumeration orders them by ordinal and empties the collector, and the returned
 * enumeration hands each entry back to the pool as it is read.
 */
namespace com.tormera.openapi.sci {
    public class SciUtil {
        /// <summary>
        /// Single collector reused by every allMembers call; createEnumeration empties its sets at
        /// the end of each call, so each call starts from an empty collector.
        /// </summary>
        private static readonly SciUtil.MemberCollector sharedCollector;
        /// <summary>
        /// Counter behind getNextTimeStamp; it starts at the long default of 0.
        /// </summary>
        private static long timeStamp;
        /// <summary>
        /// Category tags that getElementUniqueName places between the language and the qualified
        /// name.
        /// </summary>
        public const string CLASS = "Class";
        public const string MEMBER = "Member";
        public const string EXTENDS = "Extends";
        public const string IMPLEMENTS = "Implements";
        public const string THROW_SPECIFIER = "ThrowSpecifier";
        public const string VARIABLE = "Variable";
        public const string FUNCTION = "Function";
        public const string FUNCTION_PARAM = "FunctionParam";
        public const string CATCH_PARAM = "CatchParam";
        public const string INITIALIZER = "Initializer";
        /// <summary>
        /// Delimiters around every non-null key from getElementUniqueName: REFERENCE_START,
        /// language, '#', category, '#', qualified name, REFERENCE_END.
        /// </summary>
        public const string REFERENCE_START = "<oiref:";
        public const string REFERENCE_END = ":oiref>";

        public static bool isInheritor(SciClass aClass, SciClass @base, bool checkDeepInheritance) {
            // A null on either side, or an interface tested against a non-interface base, ends at
            // false before any list is read.
            if (aClass == null || @base == null || aClass.getKind() == 3 && @base.getKind () != 3) {
                return false;
            } else {
                com.tormera.openapi.sci.@enum.SciInheritanceEnumeration inheritances = null;
                // A class looking for an interface reads only its implements list; a null
                // implements list leaves inheritances null, so the loop below is skipped.
                if (aClass.getKind() != 3 && @base.getKind() == 3) {
                    SciInheritanceList implementsList = aClass.getImplementsList();
                    if (implementsList != null) {
                        inheritances = implementsList.inheritances();
                    }
                } else {
                    inheritances = aClass.getExtendsList().inheritances();
                }

                // Compares @base with each inheritance's referenced element in list order; the
                // first Equals match wins.
                while (inheritances != null && inheritances.hasMoreElements()) {
                    if (@base.Equals(inheritances.nextSciInheritance().getReferencedElement()
                            )) {
                        return true;
                    }
                }

                // i only carries the deep result: 1 when the deep walk was requested and
                // succeeded, and 0 otherwise, so the answer is false whenever deep search is off.
                int i;
                // A fresh visited vector per top-level call keeps marks from one query out of the
                // next.
                if (!checkDeepInheritance || !isDeepInheritor(aClass, @base, new java.util.Vector())) {
                    i = 0;
                } else {
                    i = 1;
                }

                return i != 0;
            }
        }

        private static bool isDeepInheritor(SciClass aClass, SciClass @base, java.util.Vector visited) {
            com.tormera.openapi.sci.@enum.SciInheritanceEnumeration staticHelper = aClass.getExtendsList().inheritances();

            while (staticHelper.hasMoreElements()) {
                // Unresolved inheritances give null and are skipped by the test below.
                SciClass sciClass1 = (SciClass)(object)staticHelper.nextSciInheritance().getReferencedElement();
                if (sciClass1 != null && !visited.contains(sciClass1)) {
                    if (isInheritor(sciClass1, @base, false)) {
                        return true;
                    }

                    // The parent is marked only after its direct check, so reaching it again by
                    // another path skips both the check and the recursion.
                    visited.addElement(sciClass1);
                    if (isDeepInheritor(sciClass1, @base, visited)) {
                        return true;
                    }
                }
            }

            // Only a class searching for an interface base also walks its implements list; for an
            // interface aClass this branch is skipped, so interface ancestors are explored through
            // their extends lists alone.
            if (aClass.getKind() != 3 && @base.getKind() == 3) {
                SciInheritanceList sciInheritanceList = aClass.getImplementsList();
                if (sciInheritanceList != null) {
                    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration staticHelper1 = sciInheritanceList.inheritances();

                    while (staticHelper1.hasMoreElements()) {
                        SciClass sciClass2 = (SciClass)(object)staticHelper1.nextSciInheritance().getReferencedElement();
                        if (sciClass2 != null && !visited.contains(sciClass2)) {
                            if (isInheritor(sciClass2, @base, false)) {
                                return true;
                            }

                            visited.addElement(sciClass2);
                            if (isDeepInheritor(sciClass2, @base, visited)) {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Scans only the container's direct objects and returns the first SciClass whose name
        /// equals name, or null; nested containers are not searched.
        /// </summary>
        public static SciClass findClassByName(SciContainer container, string name) {
            java.util.Enumeration enumeration = container.objects();

            while (enumeration.hasMoreElements()) {
                object candidate = enumeration.nextElement();
                if (candidate is SciClass && ((SciClass)candidate).getName ().Equals(name)) {
                    return (SciClass)candidate;
                }
            }

            return null;
        }

        /// <summary>
        /// Matches by name only, so it can return a different class object that merely shares
        /// aClass's name, such as a same-named class in another container.
        /// </summary>
        public static SciClass findClassByName(SciContainer container, SciClass aClass) {
            return findClassByName(container, aClass.getName());
        }

        /// <summary>
        /// Returns the first of sciClass's own members, in members() order, whose signature equals
        /// signature; names are not compared, and null means no match.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, string signature) {
            com.tormera.openapi.sci.@enum.SciMemberEnumeration sciMemberEnumeration = sciClass.members();

            while (sciMemberEnumeration.hasMoreElements()) {
                SciMember sciMember = sciMemberEnumeration.nextSciMember();
                if (sciMember.getSignature().Equals(signature)) {
                    return sciMember;
                }
            }

            return null;
        }

        /// <summary>
        /// Patterns with property 40 or 41, the codes MemberEntry reads as constructor and
        /// destructor, go to the signature-only search over all members. Any other pattern is
        /// looked up among attributes when it is a SciAttribute, otherwise among operations, and
        /// must match on both name and signature.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, SciMember patternMember) {
            if (!patternMember.hasProperty(40) && !patternMember.hasProperty(41)) {
                com.tormera.openapi.sci.@enum.SciMemberEnumeration staticHelper;
                if (patternMember is SciAttribute) {
                    staticHelper = sciClass.attributes();
                } else {
                    staticHelper = sciClass.operations();
                }

                while (staticHelper.hasMoreElements()) {
                    SciMember sciMember1 = staticHelper.nextSciMember();
                    if (sciMember1.getName().Equals(patternMember.getName ())) {
                        if (sciMember1.getSignature().Equals(patternMember.getSignature())) {
                            return sciMember1;
                        }
                    }
                }

                return null;
            } else {
                return findMemberBySignature(sciClass, patternMember.getSignature());
            }
        }

        /// <summary>
        /// With searchInBaseClasses false the search stays within sciClass; with true it starts a
        /// hierarchy search with a fresh visited vector.
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, string signature, bool searchInBaseClasses) {
            return !searchInBaseClasses ? findMemberBySignature(sciClass, signature) : findMemberInHierarchy(sciClass, signature, new java.util.Vector());
        }

        private static SciMember findMemberInHierarchy(SciClass sciClass, string signature, java.util.Vector visited) {
            if (visited.contains(sciClass)) {
                return null;
            } else {
                SciMember sciMember1 = findMemberBySignature(sciClass, signature);
                if (sciMember1 != null) {
                    return sciMember1;
                } else {
                    // The class is marked only after its own lookup failed; a hit returns before
                    // marking, which ends the search anyway.
                    visited.addElement(sciClass);
                    
                    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration sciInheritanceEnumeration = sciClass.getExtendsList().inheritances();
                    while (sciInheritanceEnumeration.hasMoreElements()) {
                        SciClass sciClass1 = (SciClass)(object)sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                        if (sciClass1 != null) {
                            sciMember1 = findMemberInHierarchy(sciClass1, signature, visited);
                            if (sciMember1 != null) {
                                return sciMember1;
                            }
                        }
                    }

                    // A null implements list means there is nothing more to search at this level.
                    if (sciClass.getImplementsList() != null) {
                        sciInheritanceEnumeration = sciClass.getImplementsList().inheritances();
                        while (sciInheritanceEnumeration.hasMoreElements()) {
                            SciClass sciClass2 = (SciClass)(object)sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                            if (sciClass2 != null) {
                                sciMember1 = findMemberInHierarchy(sciClass2, signature, visited);
                                if (sciMember1 != null) {
                                    return sciMember1;
                                }
                            }
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Same choice as the string overload, but each class is matched with the pattern rules of
        /// findMemberBySignature(SciClass, SciMember).
        /// </summary>
        public static SciMember findMemberBySignature(SciClass sciClass, SciMember patternMember, bool searchInBaseClasses) {
            return !searchInBaseClasses ? findMemberBySignature(sciClass, patternMember) : findMemberInHierarchy(sciClass, patternMember, new java.util.Vector());
        }

        /// <summary>
        /// Mirrors the string-signature hierarchy search, applying the pattern overload at each
        /// class: same order, first hit wins, and visited classes return null.
        /// </summary>
        private static SciMember findMemberInHierarchy(SciClass sciClass, SciMember patternMember, java.util.Vector visited) {
            if (visited.contains(sciClass)) {
                return null;
            } else {
                SciMember sciMember1 = findMemberBySignature(sciClass, patternMember);
                if (sciMember1 != null) {
                    return sciMember1;
                } else {
                    visited.addElement(sciClass);
                    
                    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration sciInheritanceEnumeration = sciClass.getExtendsList().inheritances();
                    while (sciInheritanceEnumeration.hasMoreElements()) {
                        SciClass sciClass1 = (SciClass)(object)sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                        if (sciClass1 != null) {
                            sciMember1 = findMemberInHierarchy(sciClass1, patternMember, visited);
                            if (sciMember1 != null) {
                                return sciMember1;
                            }
                        }
                    }

                    if (sciClass.getImplementsList() != null) {
                        sciInheritanceEnumeration = sciClass.getImplementsList().inheritances();
                        while (sciInheritanceEnumeration.hasMoreElements()) {
                            SciClass sciClass2 = (SciClass)(object)sciInheritanceEnumeration.nextSciInheritance().getReferencedElement();
                            if (sciClass2 != null) {
                                sciMember1 = findMemberInHierarchy(sciClass2, patternMember, visited);
                                if (sciMember1 != null) {
                                    return sciMember1;
                                }
                            }
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the first of sciClass's own attributes whose name equals name, or null;
        /// inherited attributes are not searched.
        /// </summary>
        public static SciAttribute findAttributeByName(SciClass sciClass, string name) {
            com.tormera.openapi.sci.@enum.SciAttributeEnumeration sciAttributeEnumeration = sciClass.attributes();
            while (sciAttributeEnumeration.hasMoreElements()) {
                SciAttribute sciAttribute = sciAttributeEnumeration.nextSciAttribute();
                if (sciAttribute.getName().Equals(name)) {
                    return sciAttribute;
                }
            }

            return null;
        }

        /// <summary>
        /// Gathers the members of sciClass and its ancestors into the shared collector, then
        /// returns them in ordinal order, which is the order in which they were first added:
        /// sciClass's own members, then each extends ancestor depth first, then implements
        /// ancestors. With filterOverriden, an operation matching an earlier entry by name and
        /// signature is dropped unless it replaces an abstract one.
        /// </summary>
        public static java.util.Enumeration allMembers(SciClass sciClass, bool filterOverriden) {
            collectMembers(sharedCollector, sciClass, filterOverriden, null);
            return sharedCollector.createEnumeration();
        }

        /// <summary>
        /// Skips null classes and classes this collector already scanned; otherwise it marks the
        /// class scanned before reading its members, so a cycle back to it stops at once. Each
        /// member not yet collected is added, operations through addReplacingOverriden when
        /// filterOverriden holds; then the extends parents, and after them the implements parents,
        /// are scanned recursively.
        /// </summary>
        private static void collectMembers(SciUtil.MemberCollector collector, SciClass sciClassToScan, bool filterOverriden, java.util.Collection target) {
            if (sciClassToScan != null) {
                if (!collector.isScanned (sciClassToScan)) {
                    collector.addScanned (sciClassToScan);
                    com.tormera.openapi.sci.@enum.SciMemberEnumeration sciMemberEnumeration = sciClassToScan.members();

                    while (sciMemberEnumeration.hasMoreElements()) {
                        SciMember sciMember = sciMemberEnumeration.nextSciMember();
                        // Skips a member the entry set already reports as contained; MemberEntry
                        // hashes by its member, so such a lookup reaches that member's entry.
                        if (!collector.contains (sciMember)) {
                            if (filterOverriden && sciMember is SciOperation) {
                                collector.addReplacingOverriden (sciMember);
                            }
                            else {
                                collector.add (sciMember);
                            }
                        }
                    }

                    com.tormera.openapi.sci.@enum.SciInheritanceEnumeration staticHelper1 = sciClassToScan.getExtendsList().inheritances();

                    SciClass sciClass;
                    while (staticHelper1.hasMoreElements()) {
                        sciClass = (SciClass)(object)staticHelper1.nextSciInheritance().getReferencedElement();
                        if (sciClass != null) {
                            collectMembers(collector, sciClass, filterOverriden, target);
                        }
                    }

                    if (sciClassToScan.getImplementsList() != null) {
                        staticHelper1 = sciClassToScan.getImplementsList().inheritances();

                        while (staticHelper1.hasMoreElements()) {
                            sciClass = (SciClass)(object)staticHelper1.nextSciInheritance().getReferencedElement();
                            if (sciClass != null) {
                                collectMembers(collector, sciClass, filterOverriden, target);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the call whose callee holds the reference. For foo(), the parent call's function
        /// is the reference itself; for x.foo(), the reference's parent is a member access that is
        /// the grandparent call's function. Only these two shapes are recognised: a null reference,
        /// a reference used as an argument as in bar(foo), or deeper nesting gives null.
        /// </summary>
        public static SciFunctionCallExpression getFunctionCallFromReference(SciReferenceExpression referenceExpression) {
            if (referenceExpression == null) {
                return null;
            } else {
                SciExpression sciExpression = referenceExpression.getParent();
                // The Equals test on getFunction separates a callee from a reference that is
                // merely one of the parent call's arguments.
                if (sciExpression is SciFunctionCallExpression && ((SciFunctionCallExpression)(object)sciExpression).getFunction().Equals(referenceExpression)) {
                    return (SciFunctionCallExpression)(object)sciExpression;
                } else {
                    if (sciExpression is SciMemberAccessExpression) {
                        SciExpression sciExpression1 = sciExpression.getParent();
                        if (sciExpression1 is SciFunctionCallExpression && ((SciFunctionCallExpression)(object)sciExpression1).getFunction().Equals(sciExpression)) {
                            return (SciFunctionCallExpression)(object)sciExpression1;
                        }
                    }

                    return null;
                }
            }
        }

        /// <summary>
        /// Builds a key of the form &lt;oiref:language#Category#qualifiedName:oiref&gt;. Category
        /// comes from the first matching type test, in the order member, class, function, variable,
        /// inheritance, initializer, throw specifier; anything else returns null. When an element
        /// satisfies several of these interfaces, the earlier category wins. Example: a class with
        /// language L and qualified name p.Foo gives &lt;oiref:L#Class#p.Foo:oiref&gt;.
        /// </summary>
        public static string getElementUniqueName(SciElement element) {
            string eleemntUniqueNameString;
            SciObject sciObject;
            if (element is SciMember) {
                eleemntUniqueNameString = MEMBER;
            } else if (element is SciClass) {
                eleemntUniqueNameString = CLASS;
            } else if (element is SciFunction) {
                eleemntUniqueNameString = FUNCTION;
            } else if (element is SciVariable) {
                // Parameters are split by owner: a catch-block owner gives CatchParam and any
                // other owner FunctionParam; variables that are not parameters get Variable.
                if (element is SciParameter) {
                    sciObject = ((SciParameter)(object)element).getOwner();
                    if (sciObject is SciCatchBlockStatement) {
                        eleemntUniqueNameString = CATCH_PARAM;
                    } else {
                        eleemntUniqueNameString = FUNCTION_PARAM;
                    }
                } else {
                    eleemntUniqueNameString = VARIABLE;
                }
            } else if (element is SciInheritance) {
                // Inheritances are tagged Implements when isImplementation holds, and Extends
                // otherwise.
                eleemntUniqueNameString = !((SciInheritance)(object)element).isImplementation() ? EXTENDS : IMPLEMENTS;
            } else if (element is SciInitializer) {
                eleemntUniqueNameString = INITIALIZER;
            } else {
                if (!(element is SciThrowSpecifier)) {
                    return null;
                }

                eleemntUniqueNameString = THROW_SPECIFIER;
            }

            string fqi = element.getQualifiedName();
            // The initial capacity is only a size hint, the qualified name plus room for
            // delimiters, language and category; the buffer grows if that is short.
            java.lang.StringBuffer elementUniqueNameStringbuffer = new java.lang.StringBuffer(fqi.Length + 30);
            elementUniqueNameStringbuffer.append(REFERENCE_START);
            elementUniqueNameStringbuffer.append(element.getLanguage());
            elementUniqueNameStringbuffer.append("#");
            elementUniqueNameStringbuffer.append(eleemntUniqueNameString);
            elementUniqueNameStringbuffer.append("#");
            elementUniqueNameStringbuffer.append(fqi);
            elementUniqueNameStringbuffer.append(REFERENCE_END);
            return elementUniqueNameStringbuffer.ToString();
        }

        /// <summary>
        /// Composes a name per element type, with '#' between the owner part and the element part.
        /// A class gives its qualified name; an inheritance gives inheritorName#baseName; an
        /// initializer gives className# with nothing after it; a throw specifier gives
        /// memberName#specifierName; a member gives className#signature; a parameter gives just its
        /// simple name. Example: signature f(int) in class a.B yields a.B#f(int). Elements matching
        /// none of these return null.
        /// </summary>
        public static string getElementQualifiedName(SciElement element) {
            string str = null;
            if (element is SciClass) {
                return element.getQualifiedName();
            } else {
                if (element is SciInheritance) {
                    str = new java.lang.StringBuffer().append(((SciInheritance)(object)element).getInheritor().getQualifiedName()).append("#").ToString();
                    SciElement sciElement = ((SciInheritance)(object)element).getReferencedElement();
                    // A null referenced element means the base is unresolved, so the written
                    // reference text is used instead of a qualified name.
                    str = new java.lang.StringBuffer().append(str).append(sciElement != null ? sciElement.getQualifiedName() : ((SciInheritance)(object)element).getReferenceText()).ToString();
                } else if (element is SciInitializer) {
                    str = new java.lang.StringBuffer().append(((SciInitializer)(object)element).getContainingClass().getQualifiedName()).append("#").ToString();
                } else {
                    // Checked before the throw-specifier and member branches, so a parameter that
                    // reaches here gets no owner prefix.
                    if (element is SciParameter) {
                        return element.getName();
                    }

                    if (element is SciThrowSpecifier) {
                        str = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(((SciMember)(object)((SciThrowSpecifier)(object)element).getOwner()).getQualifiedName()).append("#").ToString()).append(element.getName()).ToString();
                    } else if (element is SciMember) {
                        str = new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(((SciMember)(object)element).getContainingClass().getQualifiedName()).append("#").ToString()).append(((SciMember)(object)element).getSignature()).ToString();
                    }
                }

                return str;
            }
        }

        /// <summary>
        /// Returns the counter's value before incrementing it: the first call yields 0, the next 1,
        /// and so on. The counter is static, so all callers share one sequence.
        /// </summary>
        public static long getNextTimeStamp() {
            return timeStamp++;
        }

        public SciUtil() {
        }

        /// <summary>
        /// Runs the vjsharp runtime clone helper on this object, discards its result, and returns
        /// Object.MemberwiseClone's shallow copy, so reference fields are shared with the original.
        /// </summary>
        public virtual object MemberwiseClone() {
            com.ms.vjsharp.lang.ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }

        /// <summary>
        /// Delegates text formatting to the vjsharp runtime helper.
        /// </summary>
        public override string ToString() {
            return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
        }

        /// <summary>
        /// Accumulates MemberEntry objects for one allMembers pass: scannedClasses stops a class
        /// from being scanned twice, and entries holds the collected members. Entries live in a
        /// hash set, which loses their order; each entry's ordinal restores collection order when
        /// createEnumeration sorts them.
        /// </summary>
        private class MemberCollector {
            private readonly java.util.Set scannedClasses;
            private readonly java.util.Set entries;

            public virtual bool contains(SciMember member) {
                return this.entries.contains(member);
            }

            public virtual void add(SciMember member) {
                SciUtil.MemberEntry entry = SciUtil.MemberEntry.obtain(member);
                this.entries.add(entry);
            }

            /// <summary>
            /// Adds an operation unless an entry with the same name and signature already exists.
            /// The existing entry stays and the new one is dropped when the new one is abstract,
            /// the existing one is a constructor or destructor, or the existing one is concrete.
            /// Only an existing abstract entry meeting a concrete newcomer is replaced, and the
            /// newcomer takes its ordinal to keep the old position. Example: for C extends A
            /// extends B, with abstract m in A at ordinal 5 and a concrete m in B, B's m replaces
            /// A's and enumerates at slot 5.
            /// </summary>
            public virtual void addReplacingOverriden(SciMember member) {
                // -1 means no entry was replaced, so the new entry keeps the fresh ordinal that
                // obtain gave it.
                int firstSlot = -1;
                SciUtil.MemberEntry entry = SciUtil.MemberEntry.obtain(member);
                java.util.Iterator iterator = this.entries.iterator();

                while (iterator.hasNext()) {
                    SciUtil.MemberEntry existing = (SciUtil.MemberEntry)iterator.next();
                    if (existing.getName().Equals(entry.getName()) && existing.getSignature().Equals(entry.getSignature())) {
                        if (entry.isAbstract() || existing.isConstructor() || existing.isDestructor() || !existing.isAbstract()) {
                            return;
                        }

                        iterator.remove();
                        firstSlot = existing.getOrdinal();
                        // The first name and signature match ends the scan, so at most one entry
                        // is replaced.
                        break;
                    }
                }

                if (firstSlot >= 0) {
                    entry.setOrdinal(firstSlot);
                }

                this.entries.add(entry);
            }

            /// <summary>
            /// Copies the entries into a list sorted by ordinal, then clears both sets so the
            /// shared collector is empty for the next pass; from then on the returned enumeration
            /// holds the list. Example: own members with ordinals 10 to 12 and a base's members
            /// with 13 and 14 come out own members first.
            /// </summary>
            public virtual java.util.Enumeration createEnumeration() {
                java.util.List list = new java.util.ArrayList(this.entries);
                java.util.Collections.sort(list);
                this.entries.clear();
                this.scannedClasses.clear();
                return new SciUtil.MemberCollector.MemberEnumeration(this, list);
            }

            public virtual bool isScanned(SciClass sciClass) {
                return this.scannedClasses.contains(sciClass);
            }

            public virtual void addScanned(SciClass sciClass) {
                this.scannedClasses.add(sciClass);
            }

            public MemberCollector() {
                this.scannedClasses = new java.util.HashSet();
                this.entries = new java.util.HashSet();
            }

            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }

            public override string ToString() {
                return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
            }

            /// <summary>
            /// Iterates the sorted entry list, handing out members rather than entries.
            /// </summary>
            public class MemberEnumeration : java.util.Enumeration {
                public readonly java.util.List list;
                private java.util.Iterator iterator;
                private SciUtil.MemberCollector collector;

                public virtual bool hasMoreElements() {
                    return this.iterator.hasNext();
                }

                /// <summary>
                /// Reads the member, then returns the entry to the pool, which resets it; entries
                /// in list that were already enumerated may therefore be cleared or reused by a
                /// later obtain.
                /// </summary>
                public virtual object nextElement() {
                    SciUtil.MemberEntry entry = (SciUtil.MemberEntry)this.iterator.next();
                    object member = entry.member;
                    SciUtil.MemberEntry.release(entry);
                    return member;
                }

                public MemberEnumeration(SciUtil.MemberCollector collector, java.util.List list) {
                    this.collector = collector;
                    this.list = list;
                    this.iterator = this.list.iterator();
                }

                public virtual object MemberwiseClone() {
                    com.ms.vjsharp.lang.ObjectImpl.clone(this);
                    return base.MemberwiseClone();
                }

                public override string ToString() {
                    return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
                }
            }
        }

        /// <summary>
        /// Wraps one member with a lazily cached name, signature and constructor, destructor and
        /// abstract flags, plus an ordinal used for sorting; a null Boolean or string means the
        /// value is not yet computed. Instances are recycled through a static pool: obtain reuses
        /// or creates an entry, and release resets and pools it.
        /// </summary>
        private class MemberEntry : java.lang.Comparable {
            /// <summary>
            /// Static counter shared by all entries; only relative order matters, so values keep
            /// climbing across allMembers calls.
            /// </summary>
            private static int nextOrdinal;
            /// <summary>
            /// Free list of reset entries; obtain takes from the front and release appends.
            /// </summary>
            private static readonly java.util.LinkedList pool;
            public SciMember member;
            private string name;
            private string signature;
            private java.lang.Boolean constructorFlag;
            private java.lang.Boolean destructorFlag;
            private java.lang.Boolean abstractFlag;
            private int ordinal;

            /// <summary>
            /// Takes the next ordinal from the shared counter, e.g. 7 when nextOrdinal is 7,
            /// leaving the counter at 8.
            /// </summary>
            public MemberEntry(SciMember member) {
                this.member = member;
                int num = SciUtil.MemberEntry.nextOrdinal;
                SciUtil.MemberEntry.nextOrdinal = num + 1;
                this.ordinal = num;
            }

            /// <summary>
            /// Caches hasProperty(40) on the first call; later calls reuse the cached value until
            /// reset clears it.
            /// </summary>
            public virtual bool isConstructor() {
                if (this.constructorFlag == null) {
                    this.constructorFlag = !this.member.hasProperty(40) ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
                }

                return this.constructorFlag.booleanValue ();
            }

            public virtual bool isDestructor() {
                if (this.destructorFlag == null) {
                    this.destructorFlag = !this.member.hasProperty(41) ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
                }

                return this.destructorFlag.booleanValue ();
            }

            /// <summary>
            /// Property code 10 is cached as the abstract flag.
            /// </summary>
            public virtual bool isAbstract() {
                if (this.abstractFlag == null) {
                    this.abstractFlag = !this.member.hasProperty(10) ? java.lang.Boolean.FALSE : java.lang.Boolean.TRUE;
                }

                return this.abstractFlag.booleanValue ();
            }

            public virtual string getName() {
                if (this.name == null) {
                    this.name = this.member.getName();
                }

                return this.name;
            }

            public virtual string getSignature() {
                if (this.signature == null) {
                    this.signature = this.member.getSignature();
                }

                return this.signature;
            }

            public virtual int getOrdinal() {
                return this.ordinal;
            }

            public virtual void setOrdinal(int ordinal) {
                this.ordinal = ordinal;
            }

            /// <summary>
            /// Equal to a SciMember whose Equals accepts this entry's member, or to another entry
            /// with an equal member; any other argument, null included, throws RuntimeException.
            /// </summary>
            public override bool Equals(object obj) {
                if (obj is SciMember) {
                    return obj.Equals(this.member);
                } else if (obj is SciUtil.MemberEntry) {
                    return ((SciUtil.MemberEntry)obj).member.Equals(this.member);
                } else {
                    throw new java.lang.RuntimeException(new java.lang.StringBuffer().append("What's this? o=").append(obj).ToString());
                }
            }

            /// <summary>
            /// Hashes as its member, so it agrees with Equals, which also compares by member.
            /// </summary>
            public override int GetHashCode() {
                object value = this.member;
                
                return !(value is string) ? value.GetHashCode() : ((string)value).GetHashCode()
                        ;
            }

            /// <summary>
            /// Orders by ascending ordinal through subtraction, e.g. 3 against 7 gives -4, so
            /// ordinal 3 sorts first; a non-entry argument throws.
            /// </summary>
            public virtual int compareTo(object other) {
                if (other is SciUtil.MemberEntry) {
                    int ordinal = ((SciUtil.MemberEntry)other).ordinal;
                    return this.ordinal - ordinal;
                } else {
                    throw new java.lang.RuntimeException(new java.lang.StringBuffer().append("What's this? o=").append(other).ToString());
                }
            }

            /// <summary>
            /// Clears every cache and the member and sets the ordinal to -1, so a pooled entry
            /// reused for another member recomputes its name, signature and flags instead of
            /// reporting the old member's.
            /// </summary>
            private void reset() {
                this.constructorFlag = null;
                this.destructorFlag = null;
                this.name = null;
                this.signature = null;
                this.member = null;
                this.abstractFlag = null;
                this.ordinal = -1;
            }

            /// <summary>
            /// Reuses the pool's first entry when one exists, giving it the member and the next
            /// ordinal; otherwise it constructs a new entry, which draws its ordinal the same way.
            /// </summary>
            public static SciUtil.MemberEntry obtain(SciMember member) {
                SciUtil.MemberEntry entry = null;
                if (!SciUtil.MemberEntry.pool.isEmpty()) {
                    entry = (SciUtil.MemberEntry)SciUtil.MemberEntry.pool.remove(0);
                    entry.member = member;
                    entry.ordinal = SciUtil.MemberEntry.nextOrdinal++;
                } else {
                    entry = new SciUtil.MemberEntry(member);
                }

                return entry;
            }

            /// <summary>
            /// Appends the entry to the pool and resets it; callers must not use the entry
            /// afterwards.
            /// </summary>
            public static void release(SciUtil.MemberEntry entry) {
                SciUtil.MemberEntry.pool.add(entry);
                entry.reset();
            }

            public override string ToString() {
                return new java.lang.StringBuffer().append("member=").append(com.ms.vjsharp.lang.StringImpl.valueOf
                        (this.member)).ToString();
            }

            public virtual object MemberwiseClone() {
                com.ms.vjsharp.lang.ObjectImpl.clone(this);
                return base.MemberwiseClone();
            }
        }
    }
}
