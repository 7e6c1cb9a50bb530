/*
 * Walks a parsed file's tree to detach its elements from the project model. Namespace declarations
 * and class parts are recursed into, and every other child gets FixDeleted. After its children,
 * each namespace declaration is removed from the project when the file has one, and each class
 * part from the class it belongs to; class parts first call FixDeleted on their inheritance
 * entries. One shared instance is reached through Instance.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;

namespace Elrevia.SCI.Impl.Common {
	internal class FileCleaner {

        /// <summary>
        /// Created once when the type is initialized; the private constructor keeps it the only
        /// instance.
        /// </summary>
        static FileCleaner instance = new FileCleaner();

		private FileCleaner() {
		}

        internal static FileCleaner Instance { 
            get {
                return instance;
            }
        }

        internal void Clean(SourceFile file) {
            foreach (SourceObject o in file.childs) {
                if (o is SourceNamespaceDeclaration) {
                    Clean((SourceNamespaceDeclaration)o);
                } else if (o is SourceClassPart) {
                    Clean((SourceClassPart)o);
                } else {
                    Clean(o);
                }
            }
        }

        private void Clean(SourceNamespaceDeclaration ns) {
            foreach (SourceObject o in ns.childs) {
                if (o is SourceNamespaceDeclaration) {
                    Clean((SourceNamespaceDeclaration)o);
                } else if (o is SourceClassPart) {
                    Clean((SourceClassPart)o);
                } else {
                    Clean(o);
                }
            }
            // Children are cleaned first, so the declaration is unregistered only after everything
            // inside it has been.
            if (ns.file.project != null) {
                ns.file.project.RemoveNamespaceDeclaration(ns);
            }
        }

        private void Clean(SourceClassPart cls) {
            foreach (SourceInheritance inh in cls.inheritances) {
                inh.FixDeleted();
            }
            // Inside a class only nested class parts are recursed; every other child, a namespace
            // included, goes to the element overload.
            foreach (SourceObject o in cls.childs) {
                if (o is SourceClassPart) {
                    Clean((SourceClassPart)o);
                } else {
                    Clean(o);
                }
            }
            cls.GetCorrespondingClass().RemoveClassDeclaration(cls);
        }

        /// <summary>
        /// Every child that reaches here must be a SourceElement, otherwise the cast throws
        /// InvalidCastException.
        /// </summary>
        private void Clean(SourceObject e) {
            ((SourceElement)e).FixDeleted();
        }
	}
}
