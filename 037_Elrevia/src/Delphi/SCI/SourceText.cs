/*
 * A leaf model object holding a piece of text and its kind, both fixed at construction. Copy makes
 * a new SourceText with the same kind and text.
 */
using Elrevia.SCI;

namespace Elrevia.Delphi.SCI{
    internal class SourceText :
         SourceObject,
         SciObject
    {
        private SourceTextKind _kind;
        private string _text;

        internal SourceText(SourceTextKind kind, string text) : base(null, null, null){
            _kind = kind;
            _text = text;
        }

        /// <summary>
        /// Text pieces have no unique name, so null is returned.
        /// </summary>
        internal override string UniqueName{
            get{
                return null;
            }
        }
        
        internal override SourceTextKind TextKind{
            get{
                return _kind;
            }
        }

        internal SourceTextKind Kind{
            get{
                return _kind;
            }
        }

        internal override string Text{
            get{
                return _text;
            }
        }
            
        SciObject SciObject.Copy(){
            return new SourceText(_kind, _text);
        }
    }
}
