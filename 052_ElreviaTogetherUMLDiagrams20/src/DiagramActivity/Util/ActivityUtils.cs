/*
 * Static helpers for activity diagrams, grouped into two nested classes. Model walks the model: it
 * finds an element's enclosing Activity20 and collects ActivityPartition children depth-first over
 * either entities or references. It counts an element as belonging to a partition when that
 * partition has a containedNode child link whose destination id equals the element's id. Diagram
 * combines these searches with drawn shapes: it hit-tests a point for the innermost partition,
 * builds partition annotation text, and toggles name coloring on partition shapes, returning the
 * changed ids so the same list can undo it.
 */
using System.Drawing;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.Shapes;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.Util {
	internal sealed class ActivityUtils {
		
		#region Constructors
		public ActivityUtils() : base() {}
		#endregion
		
		#region Model
		internal class Model {
			#region Activity
			public static Entity GetParentActivity(Entity entity) {
				return ModelSearchHelper.FindParentByMetaclass(entity, "Activity20", true);
			}
			
			public static Reference GetParentActivityReference(Reference reference) {
				 return ModelSearchHelper.FindParentReferenceByMetaclass(reference, "Activity20", true);
			}
			#endregion
			#region Partition
			#region Link Element - Partition
			/// <summary>
			/// Only partitions get a link, created as a containedNode child from a template for the
			/// pair. A VetoException leaves the result null, so callers get null both for a
			/// non-partition and for a refused creation.
			/// </summary>
			public static Entity LinkPartitionToElement(Entity partition, Entity activityChild) {
				Entity link = null;
				if (partition.getMetaInfo().TheRegistrationClass == "ActivityPartition") {
					Entity tpl = TemplateHelper.CreateTemplateForLink(partition, activityChild);
					try {
						link = (( Container) partition).createChildEntity("containedNode", tpl);
					} catch (VetoException) {}
				}
				return link;
			}
			
			/// <summary>
			/// Association means a containedNode link sits directly under this partition. Links in
			/// its sub-partitions are not checked here.
			/// </summary>
			public static bool IsElementAssociatedWithPartition(Entity element, Entity partition) {
				Entity link = GetLinkFromPartitionToElement(partition, element);
				return !(link == null);
			}
			
			public static Entity GetLinkFromPartitionToElement(Entity partition, Entity element) {
				Entity ret = null;
				for (EntityEnumeration enum1 = (( Container) partition).childEntities(); enum1.hasMoreElements(); ) {
					Entity comp = enum1.next();
					// Matches by unique-name id, not by object identity, and keeps the first
					// matching link.
					if ((comp.getMetaInfo().TheRegistrationClass == "containedNode") && (((Link) comp).Destination.getUniqueName().getID() == element.getUniqueName().getID())) {
						ret = comp;
						break;
					}
				}
				return ret;
			}
			
			public static Entity[] GetLinksFromPartition(Entity partition) {
				ArrayList ret = new ArrayList();
				for (EntityEnumeration enum1 = (( Container) partition).childEntities(); enum1.hasMoreElements(); ) {
					Entity comp = enum1.next();
					if (comp.getMetaInfo().TheRegistrationClass == "containedNode") {
						ret.Add(comp);
					}
				}
				return (Entity[]) ret.ToArray(typeof (Entity));
			}
			
			/// <summary>
			/// Direct links come first, then the links of each nested partition in the depth-first
			/// order that GetSubPartitions produces.
			/// </summary>
			public static Entity[] GetLinksFromPartitionAndSubpartitions(Entity partition) {
				ArrayList ret = new ArrayList();
				ret.AddRange(GetLinksFromPartition(partition));
				ArrayList parts = new ArrayList();
				GetSubPartitions(partition, parts, true);
				foreach (Entity subpart in parts) {
					ret.AddRange(GetLinksFromPartition(subpart));
				}
				return (Entity[]) ret.ToArray(typeof (Entity));
			}
			#endregion
			
			#region Element - Partition
			/// <summary>
			/// Searches every partition under the element's parent activity, nested ones included,
			/// so one element can be found in several partitions.
			/// </summary>
			public static Entity[] FindAssociatedPartitions(Entity activityChild) {
				ArrayList ret = new ArrayList();
				Entity activity = GetParentActivity(activityChild);
				Entity[] parts = FindPartitions(activity, true);
				foreach (Entity part in parts) {
					if (IsElementAssociatedWithPartition(activityChild, part)) {
						ret.Add(part);
					}
				}
				return (Entity[]) ret.ToArray(typeof (Entity));
			}
			
			public static Entity[] FindLinksFromAssociatedPartitions(Entity activityChild) {
				ArrayList ret = new ArrayList();
				Entity activity = GetParentActivity(activityChild);
				Entity[] parts = FindPartitions(activity, true);
				foreach (Entity part in parts) {
					var cont = GetLinkFromPartitionToElement(part, activityChild);
					if (cont != null) {
						ret.Add(cont);
					}
				}
				return (Entity[]) ret.ToArray(typeof (Entity));
			}
			#endregion
			
			#region Partition - Partition
			public static Entity[] FindPartitions(Entity element, bool recursively) {
				ArrayList partitions = new ArrayList();
				GetSubPartitions(element, partitions, recursively);
				return (Entity[]) partitions.ToArray(typeof (Entity));
			}
			
			/// <summary>
			/// Pre-order depth-first walk that appends to the caller's list. It descends only into
			/// partitions, so partitions below a non-partition child are not reached. Example:
			/// activity &gt; A &gt; A1, then B, gives A, A1, B when recursive and A, B otherwise.
			/// </summary>
			public static void GetSubPartitions(Entity element, ArrayList partitions, bool recursively) {
				for (EntityEnumeration enum1 = (( Container) element).childEntities(); enum1.hasMoreElements(); ) {
					Entity entity = enum1.next();
					if (entity.getMetaInfo().TheRegistrationClass == "ActivityPartition") {
						partitions.Add(entity);
						if (recursively) {
							GetSubPartitions(entity, partitions, recursively);
						}
					}
				}
			}
			#endregion
			#endregion
			#region Partition References
			
			/// <summary>
			/// Same search as FindAssociatedPartitions, but over the parent activity's reference
			/// tree. The link test still runs on the entities behind each reference.
			/// </summary>
			public static Reference[] FindAssociatedPartitionsReferences(Reference activityChild) {
				ArrayList ret = new ArrayList();
				Entity activityElement = activityChild.getEntity();
				Reference parentActivityReference = GetParentActivityReference(activityChild);
				
				Reference[] partitions = FindPartitionReferences(parentActivityReference, true);
				foreach (Reference partition in partitions) {
					if (IsElementAssociatedWithPartition(activityElement, partition.getEntity())) {
						ret.Add(partition);
					}
				}
				
				return (Reference[]) ret.ToArray(typeof (Reference));
			}
			
			public static Reference[] FindPartitionReferences(Reference element, bool recursively) {
				ArrayList partitions = new ArrayList();
				GetPartitionSubReferences(element, partitions, recursively);
				return (Reference[]) partitions.ToArray(typeof (Reference));
			}
			
			public static void GetPartitionSubReferences(Reference element, ArrayList partitions, bool recursively) {
				for (ReferenceEnumeration enum1 = element.references(); enum1.hasMoreElements(); ) {
					Reference reference = enum1.next();
					if (reference.getMetaInfo().TheRegistrationClass == "ActivityPartition") {
						partitions.Add(reference);
						if (recursively) {
							GetPartitionSubReferences(reference, partitions, recursively);
						}
					}
				}
			}			
			
			/// <summary>
			/// Depth-first search below parentReference for a partition reference whose entity is
			/// the given partition object. The first hit ends the walk, and null is returned when
			/// nothing matches.
			/// </summary>
			public static Reference GetPartitionReference(Entity partition, Reference parentReference) {
				Reference foundReference = null;
				for (ReferenceEnumeration enum1 = parentReference.references(); enum1.hasMoreElements(); ) {
					Reference reference = enum1.next();
					if (reference.getMetaInfo().TheRegistrationClass == "ActivityPartition") {
						if (reference.getEntity() == partition) {
							foundReference = reference;
						} else {
							foundReference = GetPartitionReference(partition, reference);
						}
						if (foundReference != null) {
							break;
						}
					}
				}
				return foundReference;
			}	
			#endregion
		}
		#endregion
		
		#region ActivityUtils.Diagram
		internal class Diagram {
			/// <summary>
			/// For each top-level partition of the anchor's activity, keeps the innermost partition
			/// that contains location. This gives at most one result per top-level partition.
			/// </summary>
			public static Reference[] FindPartitionReferences(ReferenceCollection refColl, Reference anchor, Point location) {
				ArrayList tempRefColl = new ArrayList();
				var d = DiagramDrawingManagerAccess.Manager.getDiagram(refColl);
				Reference parentActivityRef = Util.ActivityUtils.Model.GetParentActivityReference(anchor);
				Reference[] partitionRefs = Util.ActivityUtils.Model.FindPartitionReferences(parentActivityRef, false);
				Reference closestRef;
				foreach (Reference partitionRef in partitionRefs) {
					closestRef = FindPartitionReference(d, partitionRef, location);
					if (closestRef != null) {
						tempRefColl.Add(closestRef);
					}
				}
				return (Reference[]) tempRefColl.ToArray(typeof (Reference));
			}
			
			private static Reference FindPartitionReference(IDiagramDrawing d, Reference partition, Point location) {
				Reference foundRes = null;
				// A partition with no drawn element on this diagram yields null for its whole
				// branch, so its sub-partitions are not tested.
				var diagEl = d.getDiagramElement(partition.getUniqueName().getID());
				if ((diagEl != null) && diagEl.containsPoint(location.X, location.Y, 8)) {
					foundRes = diagEl.ElementReference;
					var subPartitions = Util.ActivityUtils.Model.FindPartitionReferences(partition, false);
					Reference closest;
					// The first sub-partition that also contains the point replaces the outer
					// result and is searched further. Example: outer P holds the point, its child
					// Q does too, and none of Q's children do, so the result is Q.
					foreach (Reference subPart in subPartitions) {
						closest = FindPartitionReference(d, subPart, location);
						if (closest != null) {
							foundRes = closest;
							break;
						}
					}
				}
				return foundRes;
			}
			
			/// <summary>
			/// Returns an empty string unless the element's parent reference has the
			/// $annotation_view property.
			/// </summary>
			public static string BuildAssociatedPartitionsText(IDiagramElement diagel) {
				string result = string.Empty;
				bool showAnnotation = ((PropertyMap) diagel.Parent.ElementReference).hasProperty("$annotation_view");
				if (showAnnotation) {
					var parts = ActivityUtils.Model.FindAssociatedPartitions(diagel.ElementEntity);
					System.Text.StringBuilder strBuild = new System.Text.StringBuilder();
					foreach (Entity part in parts) {
						strBuild.Append(((PropertyMap) part).getPropertyValue("$name"));
						strBuild.Append(", ");
					}
					// Each name is followed by ", ", so the trailing separator is cut before
					// wrapping. Names A and B give "A, B, ", then "(A, B)". With no partitions,
					// the builder stays empty and so does the result.
					if (strBuild.Length > 1) {
						strBuild.Remove(strBuild.Length-2, 2);
						strBuild.Insert(0, "(");
						strBuild.Append(")");
					}
					result = strBuild.ToString();
				}
				return result;
			}
			
			/// <summary>
			/// Only shapes of type PartitionShape20 are recolored, and the returned list holds just
			/// their ids. The list is meant to be passed back to RemovePartitionNameHighlighting.
			/// </summary>
			public static System.Collections.Generic.List<int> AddPartitionNameHighlighting(Reference[] partitions, IDiagramDrawing diagram) {
				System.Collections.Generic.List<int> res = new System.Collections.Generic.List<int>();
				foreach (Reference partRef in partitions) {
					var id = partRef.getUniqueName().getID();
					var de = diagram.getDiagramElement(id) as PartitionShape20;
					if (de != null) {
						de.setNameColor(true);
						res.Add(id);
					}
				}
				return res;
			}
			
			/// <summary>
			/// Ids whose element is missing or is not a partition shape are skipped.
			/// </summary>
			public static void RemovePartitionNameHighlighting(System.Collections.Generic.List<int> ids, IDiagramDrawing diagram) {
				foreach (int id in ids) {
					var de = diagram.getDiagramElement(id) as PartitionShape20;
					if (de != null) {
						de.setNameColor(false);
					}
				}
			}
		}
		#endregion
	}
}
