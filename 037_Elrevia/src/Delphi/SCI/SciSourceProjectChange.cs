/*
 * Value objects that describe changes in the source model. SourceProjectChange pairs a change kind
 * and a project with an optional SourceDelta and exposes them only through the SciProjectChange
 * interface. SourceElementChange records one element's change together with the element's name
 * before that change.
 */
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI{
    internal class SourceProjectChange :
            SciProjectChange
    {
        private SciChangeKind _kind;
        
        private SciProject _project;

        private SourceDelta _delta;
        
        internal SourceProjectChange(SciChangeKind kind, SciProject project, SourceDelta delta){
            _kind = kind;
            _project = project;
            _delta = delta;
        }
        
        SciChangeKind SciProjectChange.Kind{
            get{
                return _kind;
            }
        }

        SciProject SciProjectChange.Project{
            get{
                return _project;
            }
        }

        SciDelta SciProjectChange.Delta{
            get{
                return _delta;
            }
        }
    }

    internal class SourceElementChange{
        internal SciChangeKind kind;
        
        internal SciObject element;
        
        /// <summary>
        /// Qualified name the element had before the change; SourceDelta maps each element to this
        /// value for GetOldQualifiedName.
        /// </summary>
        internal string oldName;
        
        internal SourceElementChange(SciChangeKind kind, SciObject element, string oldName){
            this.kind = kind;
            this.element = element;
            this.oldName = oldName;
        }
    }
}
