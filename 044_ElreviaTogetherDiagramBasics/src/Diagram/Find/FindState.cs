namespace Elrevia.Together.Diagram.Basics.Diagram.Find {
    using System.Collections;
    using System.Collections.Specialized;
    using Elrevia.Together.DrawingSurface.Util;
    using Elrevia.Together.OpenAPI3.Diagram;

    /// <summary>
    /// Keeps the state of an incremental find over the elements of one diagram. Successive calls
    /// move through the elements and wrap around, and the outcome is reported through
    /// getLastFindResult.
    /// </summary>
    public class FindState {
        //the same values as in VSFindResult, plus extra values for internal results
        private enum VSFindResult {
            VSFR_NotFound = 0,
            VSFR_Found    = 1,
            VSFR_Replaced = 2,
            VSFR_EndOfDoc = 3,
            VSFR_EndOfSearch = 4,
            VSFR_FindInFiles = 5,
            VSFR_NoTarget = 6,
            VSFR_Error = 7,
            /// <summary>
            /// High-bit flag meant to be ORed into a result code, not used on its own.
            /// </summary>
            VSFR_AndInterrupt = 0x40000000, // Oring with this in result will cause report form to be killed
            // For backward compat
            FINDREPLACE_RESULT_Failed = 0,
            FINDREPLACE_RESULT_Found = 1,
            FINDREPLACE_RESULT_Replaced = 2,
            FINDREPLACE_RESULT_EndOfDoc = 3,
            FINDREPLACE_RESULT_EndOfSearch = 4,
            FINDREPLACE_RESULT_FindInFiles = 5,
        }

        // find options come from VS
        private enum VSFindOptions {
          FR_OptionMask   =0x00000FFF,   //bitmask covers all user settable options
          FR_MatchCase    =0x00000001,   //honor case in search operations
          FR_WholeWord    =0x00000002,   //bounded at both ends
          FR_Hidden       =0x00000004,   //hidden text
          FR_Backwards    =0x00000008,   //search backwards
          FR_Selection    =0x00000010,   //search within selection
          FR_Block        =0x00000020,   //search within a block
          FR_KeepCase     =0x00000040,   //keep case when replacing
          FR_SubFolders   =0x00000100,   //search subfolders
          FR_KeepOpen     =0x00000200,   //do not close after search
          FR_NameOnly     =0x00000400,   //search only the name field(s)

          /// <summary>
          /// Syntax bits are a 2-bit field, not independent flags. Plain (0), Wildcard and RegExpr
          /// are read by masking with FR_SyntaxMask.
          /// </summary>
          FR_SyntaxMask   =0x00003000,   //bit mask for syntax type options
          FR_Plain        =0x00000000,   //no regular expression
          FR_Wildcard     =0x00001000,   //wildcard search
          FR_RegExpr      =0x00002000,   //regular expression

          /// <summary>
          /// Target values are numbers within the mask, not flags. hasOption(FR_Document) is true
          /// for any target whose value contains bit 0x10000, which includes Files and Solution.
          /// </summary>
          FR_TargetMask   =0x00070000,   //bitmask for search area
          FR_Document     =0x00010000,   //search target is a document
          FR_OpenDocuments=0x00020000,   //search all open documents
          FR_Files        =0x00030000,   //search target is files
          FR_Project      =0x00040000,   //search target is project
          FR_Solution     =0x00050000,   //search target is solution, etc.

          FR_ActionMask   =0x00f80000,   //bitmask for find action (option)
          FR_MarkAll      =0x00080000,   //mark all matching
          FR_Find         =0x00100000,   //find next match
          FR_FindAll      =0x00200000,   //find all matches
          FR_Replace      =0x00400000,   //replace one match
          FR_ReplaceAll   =0x00800000,   //replace all possible matches

          //don't change these options after passing down to FindReplace service
          FR_InternalMask =0x7f000000,   //used for find internal recursion

          FR_ResetPosition  =0x01000000,    //current match is reset to top/bot

          FR_FromStart  =0x02000000,  // search from the first occurence of word under cursor.
          FR_OneMatchPerLine = 0x04000000, // internal use only for performance reason
          FR_Report     =0x08000000,  // internal use only to show report window

          FR_SelectionDefault  =0x10000000,

          FR_CommonOptions = 0x00000047,
          FR_DocOptionSet  = 0x0000007F,
          FR_FIFOptionSet  = 0x00000747,
          FR_OptionSet     = 0x0000077F,
          FR_SyntaxSet     = 0x00003000,
          FR_Capabilities  = 0x10F8377F,

          FR_None          = 0x00000000,
          FR_Procedure     = 0x00000020,
          FR_Pattern       = 0x00001000,
        }

        public FindState() {
            this.setDiagram( null );
        }

        /// <summary>
        /// Changing the diagram does not set rescanNeeded, so the cached element list stays until
        /// rescanElements is called.
        /// </summary>
        public void setDiagram(IDiagramDrawing diagram) {
            this.drawing = diagram;
        }

        public void rescanElements() {
            this.rescanNeeded = true;
        }

        /// <summary>
        /// Finds the next element, in Y/X order, whose label matches. It shows the element, records
        /// the result code, and keeps its position for the next call.
        /// </summary>
        public void find(string textToFind, int findOptions) {
            if (this.drawing == null) {
                return;
            }

            if (this.rescanNeeded) {
                this.elements.Clear();

                // Only the root node's children are sorted by position. Nested elements follow
                // their container in the order the container returns them.
                IDiagramElement vSProjectElement = DiagramDrawingManagerAccess.Manager.getDiagram(this.drawing.DiagramReference).RootDiagramNode;
                ArrayList diagramElements = new ArrayList(vSProjectElement.ElementContainer.getDiagramElements());
                diagramElements.Sort(ShapeYXPositionComparer.Instance);

                foreach (IDiagramElement diagramElement in diagramElements) {
                    this.collectElements(diagramElement, this.elements);
                }

                // After a rescan, the first call tests element 0 before advancing.
                this.currentIndex = 0; // start at the first element
                this.rescanNeeded = false;
                this.checkedOnce = false;
                this.advanceFirst = false;
            }

            // ResetPosition marks the current element as the wrap-around start, so the search
            // stops once it returns there.
            bool resetPosition = hasOption(findOptions, VSFindOptions.FR_ResetPosition);

            if (resetPosition) {
                startIndex = this.currentIndex;
                checkedOnce = false;
            }

            // With an empty list, EndOfSearch is returned, which also keeps ObjectAt from being
            // called with index 0.
            if (this.elements.Count == 0) {
                lastFindResult = (int)VSFindResult.VSFR_EndOfSearch;
                return;
            }

            IDiagramElement currElem;
            do {
                // Advancing happens before the test on every call after the first, so a repeated
                // find does not match the same element again.
                if (advanceFirst) {
                    moveCurrent(!hasOption(findOptions, VSFindOptions.FR_Backwards));
                }

                advanceFirst = true;

                // Stops after one full cycle back to startIndex, unless the target is Document,
                // where the search continues.
                if (this.checkedOnce && this.currentIndex == this.startIndex && !hasOption(findOptions, VSFindOptions.FR_Document)) {
                    lastFindResult = (int)VSFindResult.VSFR_EndOfSearch;
                    this.checkedOnce = false;
                    this.advanceFirst = false;
                    return;
                }

                this.checkedOnce = true;

                // An index of -1 means the search ran off the end going forward. moveCurrent maps
                // -1 back to the last element when going backwards.
                if (this.currentIndex == -1) {
                    this.lastFindResult = (int)VSFindResult.VSFR_EndOfDoc;
                    return;
                }

                currElem = this.elements.ObjectAt(this.currentIndex) as IDiagramElement;
            } while (!matchesElement(currElem, textToFind, findOptions));

            DiagramDrawingManagerAccess.Manager.showElementOnDiagram(currElem.ElementReference);

            this.lastFindResult = (int) VSFindResult.VSFR_Found;
        }

        /// <summary>
        /// Needs all bits of the option, so multi-bit values such as FR_Document are tested as full
        /// masks. FR_Plain (0) would always be true.
        /// </summary>
        private static bool hasOption(int options, FindState.VSFindOptions option) {
            return (options & (int)option) == (int)option;
        }

        /// <summary>
        /// Forward past the last element gives -1 (end of document). Backward from -1 goes to the
        /// last element. Backward from 0 also gives -1.
        /// </summary>
        private void moveCurrent(bool forward) {
            if (forward) {
                this.currentIndex++;

                if (this.currentIndex == this.elements.Count) {
                    this.currentIndex = -1;
                }
            } else {
                if (this.currentIndex == -1) {
                    this.currentIndex = this.elements.Count - 1;
                } else {
                    this.currentIndex--;
                }
            }
        }

        private bool matchesElement(IDiagramElement element, string textToFind, int findOptions) {
            // this is needed because when we find something that is either inside a non
            // expanded class/package, either a package+statechart compound not in the
            // class diagram, after we select the element, the highlight will not be
            // visible, therefore the seen element will be empty.
            if (element == null || !element.Visible || element.Hidden) {
                return false;
            }
            // Skips elements that the current drawing cannot resolve by unique ID, so what gets
            // highlighted is on this drawing.
            if (this.drawing.getDiagramElement(element.ElementReference.getUniqueName().getID()) == null) {
                return false;
            }

            StringCollection labelCollection = element.getLabelCollection();

            if (labelCollection != null) {
                foreach (string text in labelCollection) {
                    if (text != null && this.matchesText(text, textToFind, findOptions)) {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool matchesText(string text, string textToFind, int findOptions) {
            bool matchCase = hasOption( findOptions, VSFindOptions.FR_MatchCase );
			bool wholeWord = hasOption( findOptions , VSFindOptions.FR_WholeWord );

            // Only the syntax bits choose the matcher. Any other value in that field matches
            // nothing.
            switch( findOptions & ( int )VSFindOptions.FR_SyntaxMask ) {
            	case ( int )VSFindOptions.FR_Plain:
        			return TextFinder.findPlain( text, textToFind, matchCase, wholeWord );
            	case ( int )VSFindOptions.FR_Wildcard:
        			return TextFinder.findWildCards( text, textToFind, matchCase, wholeWord );
            	case ( int )VSFindOptions.FR_RegExpr:
        			return TextFinder.findRegExpr( text, textToFind, matchCase, wholeWord );
            	default:
            	    break;
			}
			return false;
        }

        public int getLastFindResult() {
            return this.lastFindResult;
        }

        /// <summary>
        /// Depth-first, with the parent added before its children. Elements without a container are
        /// leaves.
        /// </summary>
        private void collectElements(IDiagramElement element, LinkedHashtable target) {
            target.Add(element);

            if (element.ElementContainer != null) {
                foreach (IDiagramElement diagramElement in element.ElementContainer.getDiagramElements() ) {
                    this.collectElements(diagramElement, target);
                }
            }
        }

        private IDiagramDrawing drawing;

        private LinkedHashtable elements = new LinkedHashtable();

        private bool rescanNeeded = true;

        private int currentIndex = -1;

        private bool checkedOnce = false;

        private bool advanceFirst = false;

        private int startIndex = -1;

        /// <summary>
        /// The starting value is EndOfSearch, so a query before any find reports that nothing is
        /// left.
        /// </summary>
        private int lastFindResult = (int)VSFindResult.VSFR_EndOfSearch;
    }
}
