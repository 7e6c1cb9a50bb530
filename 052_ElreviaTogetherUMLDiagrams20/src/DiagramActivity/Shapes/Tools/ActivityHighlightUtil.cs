/*
 * Tracks which partitions or activity should be highlighted as candidate destinations for a set of
 * diagram elements at a point. init records the partition ids that the elements share.
 * highlightOnParentFound hit-tests the point and rebuilds the list of destination id sets when the
 * elements under it change. It then highlights the entry matching the shared ids, or else the
 * first entry, and highlightNextDestination cycles through the list. _highlightedIds holds what is
 * currently highlighted, and init should run first because the hit-test filter reads _elements.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Tools;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Util;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes.Tools {
    
	
	public class ActivityHighlightUtil {
		
		/// <summary>
		/// Id set shared by every element passed to init: their partition ids, or their parent
		/// activity id when they have no partition. It is null when the elements differ, so no
		/// destination gets preselected.
		/// </summary>
		int[] _parentReference;
		IList _elements;
		
		/// <summary>
		/// Each entry is one candidate destination, a set of element ids that are highlighted
		/// together. Built by isDifferent.
		/// </summary>
		List<int[]> _destinations = new List<int[]>();
		/// <summary>
		/// Ids of the elements found at the last hit-tested point, kept so that _destinations is
		/// rebuilt only when these change.
		/// </summary>
		ArrayList _initialHighlightedPart = new ArrayList();
		
		ArrayList _highlightedIds = new ArrayList();
		/// <summary>
		/// Index into _destinations of the highlighted entry, or -1 when nothing is highlighted.
		/// </summary>
		int _focusedHighlighting = -1;
		
		IDiagramView _diagramView;
		
		#region Constructor
		public ActivityHighlightUtil(IDiagramView diagramView) {
			_diagramView = diagramView;
		}
		#endregion
		
		#region Public methods
		/// <summary>
		/// A null list becomes empty. The loop stops early and clears _parentReference as soon as
		/// an element has a different parent activity or a different partition id set than the
		/// first element.
		/// </summary>
		public void init(IList elements) {
			_elements = (elements != null) ? elements : (new ArrayList());
			List<int> idsStore = new List<int>();
			Reference parentReference = null;
			foreach (IDiagramElement diagEl in _elements) {
				var elParentRef = ActivityUtils.Model.GetParentActivityReference(diagEl.ElementReference);
				if (parentReference == null) {
					parentReference = elParentRef;
				} else if (parentReference != elParentRef) {
					_parentReference = null;
					break;
				}
				Reference[] partitionReferences = ActivityUtils.Model.FindAssociatedPartitionsReferences(diagEl.ElementReference);
				idsStore.Clear();
				foreach (Reference partitionRef in partitionReferences) {
					var id = partitionRef.getUniqueName().getID();
					idsStore.Add(id);
				}
				// An element with no partition falls back to its parent activity's id, which
				// matches the last destination entry that isDifferent builds.
				if (idsStore.Count == 0) {
					idsStore.Add(elParentRef.getUniqueName().getID());
				}
				var idsArr = idsStore.ToArray();
				if (_parentReference == null) {
					_parentReference = idsArr;
				} else if (!this.compareIds(_parentReference, idsArr)) {
					_parentReference = null;
					break;
				}
			}
		}
		
		public void highlightOnParentFound(int x, int y, IDiagramElement parent) {
			ArrayList diagramElsAtPoint = new ArrayList();
			if (parent != null) {
				// The filter leaves out the elements passed to init, so they are never offered as
				// their own destination.
				var els = _diagramView.Diagram.findElements(parent, x, y,
				                                            SkipLink.Checker,
				                                            new ApplicableShape(this.DropOutElementChecker));
				diagramElsAtPoint.AddRange(els);
				// The parent is added too, so an Activity20 parent supplies the final
				// whole-activity entry in isDifferent.
				diagramElsAtPoint.Add(parent);	
			}
			// check if the elements actually changed their highlighted part
			if (isDifferent(diagramElsAtPoint)) {
				// Looked up before the highlighting is removed. It falls back to 0 when init found
				// no common ids or no entry matches them.
				var foundIndex = getHighlightingToUseIndex();
				this.removeHighlighting(false);
				_focusedHighlighting = ((foundIndex >= 0) ? foundIndex : 0);	
				updateHighlighting(_focusedHighlighting, true);
			}
		}
		
		private bool DropOutElementChecker(IShape a) {
			var ideOut = a as IDiagramElement;
			return !_elements.Contains(ideOut);
		}
		
		public void highlightNextDestination(bool forward) {
			if (forward) {
				// The index is saved first because removeHighlighting resets _focusedHighlighting
				// to -1 once the list empties. Moves wrap around: with 4 destinations, forward
				// from 3 goes to 0 and backward from 0 goes to 3.
				var focIndex = _focusedHighlighting;
                this.removeHighlighting(false);
				_focusedHighlighting = (focIndex + 1);
				if (_focusedHighlighting >= _destinations.Count) {
					_focusedHighlighting = 0;
				}
				updateHighlighting(_focusedHighlighting, true);	
			} else {
				var focIndex = _focusedHighlighting;
                this.removeHighlighting(false);
				_focusedHighlighting = (focIndex - 1);
				if (_focusedHighlighting < 0) {
					_focusedHighlighting = (_destinations.Count -1);
				}
				this.updateHighlighting(_focusedHighlighting, true);
			}
		}
		
		public IList getHighlightedIds() {
			return new ArrayList(this._highlightedIds);
		}
		#endregion
		
		#region Private Methods
		/// <summary>
		/// Returns false when the ids equal the previous point's ids in content and count.
		/// Otherwise it stores them and rebuilds _destinations in this order: horizontal partitions
		/// paired with each other partition, each horizontal partition alone, each other partition
		/// alone, then the activity. Example: horizontal 5, vertical 7 and activity 2 give
		/// {5,7},{5},{7},{2}. With no Activity20 element, the last entry is {-1}.
		/// </summary>
		private bool isDifferent (ICollection elementsOnPoint) {
			ArrayList nextAllElements = new ArrayList();
			bool areSameIds = true;
			foreach (IDiagramElement diagEl in elementsOnPoint) {
				var id = diagEl.Id;
				areSameIds &= _initialHighlightedPart.Contains(id);
				nextAllElements.Add(id);
			}
			if (areSameIds && (elementsOnPoint.Count == _initialHighlightedPart.Count)) {
				return false;
			} else {
				_initialHighlightedPart = nextAllElements;
				_destinations.Clear();
				var partitions = new List<int>();
				var linkTargets = new List<int>();
				var parentId = -1;
				foreach (IDiagramElement diagEl in elementsOnPoint) {
					var registrationClass = diagEl.getRegistrationClass();
					if ("Activity20" == registrationClass) {
						parentId = diagEl.Id;
					} else if ("ActivityPartition" == registrationClass) {
						if ("horizontal" == ((PropertyMap) diagEl.ElementReference).getPropertyValue("$orientation")) {
							partitions.Add(diagEl.Id);
						} else {
							linkTargets.Add(diagEl.Id);
						}
					}
				}
				foreach (int partId in partitions) {
					foreach (int lTarget in linkTargets) {
						_destinations.Add(new int[] {partId, lTarget});
					}
				}
				foreach (int partId in partitions) {
					_destinations.Add (new int[] {partId});
				}
				foreach (int lTarget in linkTargets) {
					_destinations.Add(new int[] {lTarget});
				}
				_destinations.Add(new int[] {parentId});
				return true;
			}
		}
		
		private void updateHighlighting(int index, bool doHighlight) {
			if ((index < 0) || (index >= _destinations.Count)) {
				return;
			} else {
				var idsArr = _destinations[index];
				foreach (int id in idsArr) {
					changeElementHighlighting(id, doHighlight);
				}
				_diagramView.repaintImmediately();
			}
		}
		
		public void removeHighlighting(bool repaint) {
			// Iterates over a copy because changeElementHighlighting removes ids from
			// _highlightedIds, and changing an ArrayList while enumerating it throws.
			foreach (int id in new ArrayList(this._highlightedIds)) {
				this.changeElementHighlighting(id, false);
			}
			if (repaint) {
				_diagramView.repaintImmediately();
			}
		}
		
		/// <summary>
		/// Highlighting adds the id even if it is already present. Removal takes out one occurrence
		/// and resets the focus index once no ids remain.
		/// </summary>
		private void changeElementHighlighting(int id, bool doHighlight) {
			var diagEl = _diagramView.Diagram.getDiagramElement(id);
			if (doHighlight) {
				HighlightUtil.addHighlidht(null, diagEl);
				_highlightedIds.Add(id);
			} else {
				HighlightUtil.removeHighlidht(null, diagEl);
				_highlightedIds.Remove(id);
				if (_highlightedIds.Count == 0) {
					_focusedHighlighting = -1;
				}
			}
		}
		
		/// <summary>
		/// True only when the lengths match and every id of first occurs in other. Two empty arrays
		/// compare as false.
		/// </summary>
		private bool compareIds (int[] first, int[] other) {
			bool areSame = false;
			if (first.Length == other.Length) {
				foreach (int id1 in first) {
					areSame = false;
					foreach (int id2 in other) {
						if (id2 == id1) {
							areSame = true;
							break;
						}
					}
					if (!areSame) {
						break;
					}
				}
			}
			return areSame;
		}
		
		/// <summary>
		/// Returns the index of the first destination whose ids match those recorded by init, or -1
		/// when there is none.
		/// </summary>
		private int getHighlightingToUseIndex() {
			if (_parentReference == null) {
				return -1;
			}
			var foundIndex = -1;
			for (int i = 0; i < _destinations.Count; ++i) {
				if (this.compareIds(_parentReference, _destinations[i])) {
					foundIndex = i;
					break;
				}
			}
			return foundIndex;
		}
		#endregion
	}
}
