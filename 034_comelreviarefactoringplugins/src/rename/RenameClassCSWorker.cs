/*
 * Extends RenameClassNetWorker for C# explicit implementations whose qualified member names pass
 * through the class being renamed. During the search, a class that inherits from a class nested in
 * the renamed class has its dotted member names split into references. Where one of those
 * references resolves to the renamed class, a format string with {0} in its place is stored for
 * the member. changeOverrides later fills {0} with the new name and resets each explicit
 * implementation before the base override handling. The preview lists those members.
 */
namespace com.elrevia.refactoring.plugins.rename {
    using System;
    using System.Collections;
    using System.Text;
    using java.lang;
    using System = global::System;
    using com.elrevia.refactoring.plugins.changer;
    using com.elrevia.refactoring.plugins.searcher.references;
    using com.elrevia.refactoring.plugins.util;
    using com.elrevia.refactoring.plugins.util.preview;
    using com.elrevia.refactoring.plugins.util.sci;
    using com.elrevia.refactoring.plugins.util.sci.collections;
    using com.elrevia.refactoring.service.ui;
    using com.elrevia.tg.sci;
    using com.elrevia.tg.sci.enums;
    using String = System.String;
    public class RenameClassCSWorker : RenameClassNetWorker {
        private const int KIND_CLASS = 3;
        /// <summary>
        /// Maps each member to its format string, filled by the searcher; each format has one {0}
        /// that stands for the class name.
        /// </summary>
        private Hashtable explicitImplementations;
        public RenameClassCSWorker(RenameParameters parameters) :
            base(parameters) {
            explicitImplementations = new Hashtable();
        }
        public override ReferenceSearcher createSearcher() {
            return new CSRenameClassSearcher(this,
                                             UiFactoryAccess.getFactory()
                                                 .createProgressIndicator(getProgressText()));
        }
        private class CSRenameClassSearcher : NetRenameClassSearcher {
            /// <summary>
            /// Nested classes of kind KIND_CLASS at any depth in the class being renamed; built
            /// once, on first use.
            /// </summary>
            private SciClassSet innerClasses;
            private int lastIndex; private RenameClassCSWorker worker; public CSRenameClassSearcher(
                RenameClassCSWorker worker, ProgressIndicator progress)
                : base(worker, progress) {
                this.worker = worker;
                lastIndex = -1;
            }
            /// <summary>
            /// Explicit implementations are collected before the base search runs on the same
            /// class.
            /// </summary>
            public override void searchInClass(SciClass cls) {
                if (hasInnerClasses()) collectExplicitImplementations(cls);
                base.searchInClass(cls);
            }
            /// <summary>
            /// Returns false when the renamed class has no nested classes, which skips the
            /// per-class scan.
            /// </summary>
            private bool hasInnerClasses() {
                if (innerClasses == null) collectInnerClasses();
                return !innerClasses.isEmpty();
            }
            private void collectInnerClasses() {
                innerClasses = new SciClassSet();
                addInnerClasses(innerClasses, worker.getClassToRename());
            }
            /// <summary>
            /// Recurses through all nesting levels; nested types of other kinds are not stored, but
            /// their own nested classes are still visited.
            /// </summary>
            private void addInnerClasses(SciClassSet result, SciClass cls) {
                SciClassEnumeration classes = cls.innerClasses(); SciClass inner;
                while (classes.hasMoreElements()) {
                    inner = classes.nextSciClass();
                    if (inner.getKind() == KIND_CLASS) innerClasses.add(inner);
                    addInnerClasses(result, inner);
                }
            }
            /// <summary>
            /// Only classes inheriting from a nested class are scanned. A member name qualifies if
            /// it has a dot after the first character. Its qualifier is split into references and
            /// searched for the renamed class.
            /// </summary>
            private void collectExplicitImplementations(SciClass cls) {
                if (inheritsFromInnerClass(cls)) {
                    SciMemberEnumeration members = cls.members(); SciMember member;
                    while (members.hasMoreElements()) {
                        member = members.nextSciMember();
                        String name = member.getName();
                        int dot = name.LastIndexOf('.');
                        // dot > 0 skips names without a dot and names whose only dot is the first
                        // character.
                        if (dot > 0) {
                            String qualifier = name.Substring(0, dot);
                            SciReference[] references = ReferenceAnalyzer
                                .analyzeAndSplitReference(
                                    new StringAsSciReference(qualifier,
                                                             member.getContainingClass(),
                                                             member));
                            int found = -1;
                            for (int index = 0; index < references.Length; index++) {
                                SciElement element = references[index].getReferencedElement();
                                if (element != null && element.Equals(worker.getClassToRename())) {
                                    found = index;
                                    break;
                                }
                            }
                            // Takes reference texts after the match in descending order, then the
                            // placeholder, then texts before the match, also descending, then the
                            // part after the last dot. For example, texts r0, r1, r2 with the
                            // match at index 1 and member name M give "r2.{0}.r0.M".
                            if (found >= 0) {
                                StringBuilder pattern = new StringBuilder();
                                int outer;
                                for (outer = references.Length - 1; outer > found; outer += -1) {
                                    pattern.Append(references[outer].getReferenceText()).Append('.');
                                }
                                pattern.Append("{0}.");
                                int inner;
                                for (inner = found - 1; inner >= 0; inner += -1) {
                                    pattern.Append(references[inner].getReferenceText()).Append('.');
                                }
                                pattern.Append(name.Substring(dot + 1));
                                String format = pattern.ToString();
                                worker.explicitImplementations[member] = format;
                            }
                        }
                    }
                }
            }
            private bool inheritsFromInnerClass(SciClass cls) {
                SciClassEnumeration classes = innerClasses.elements(); SciClass inner;
                while (classes.hasMoreElements()) {
                    inner = classes.nextSciClass();
                    if (SciUtil.isInheritor(cls, inner, true)) return true;
                }
                return false;
            }
        }
        /// <summary>
        /// Each stored format is filled with newName, so "r2.{0}.r0.M" with newName N becomes
        /// "r2.N.r0.M". Each explicit implementation is reset to that text before the base class
        /// handles ordinary overrides.
        /// </summary>
        public override void changeOverrides(String newName) {
            IEnumerator entries = explicitImplementations.GetEnumerator();
            while (entries.MoveNext()) {
                DictionaryEntry entry = (DictionaryEntry)entries.Current;
                SciMember member = (SciMember)entry.Key;
                System.String format = (System.String)entry.Value;
                getChanger()
                    .resetExplicitImplementation(member,
                                                 System.String.Format(format, new System.Object[]{
                                                     newName}));
            }
            base.changeOverrides(newName);
        }
        /// <summary>
        /// Base nodes come first, then one node for each member with a stored explicit
        /// implementation.
        /// </summary>
        public override void addPreviewNodes(PreviewTreeBuilder builder,
                                                MutablePreviewNode root) {
            base.addPreviewNodes(builder, root);
            IEnumerator members = explicitImplementations.Keys.GetEnumerator();
            while (members.MoveNext()) builder.addNode((SciMember)members.Current, true);
        }
    }
}
