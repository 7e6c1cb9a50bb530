/*
 * Collects the ids of added, changed and removed model elements for a delta notification. Added,
 * Changed and Removed ignore a null element and an id already in their list, so each list holds
 * distinct ids in first-seen order. The public methods wrap a list in a new IdEnumeration on every
 * call, and IsEmpty lets SciChangeProcessor skip sending an empty delta.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.Model3.Elements.ExternalUpdate;
using System.Collections;

namespace Elrevia.Together.Model3.scihelper
{
	class DeltaSourceImpl : DeltaSource
	{
	    private ArrayList addedElementIDList   = new ArrayList();
		private ArrayList changedElementIDList = new ArrayList();
		private ArrayList removedElementIDList = new ArrayList();

		public IdEnumeration addedElements()
		{
			return EnumerationConverter.CreateIdEnumeration(addedElementIDList);
		}

		public IdEnumeration changedElements()
		{
			return EnumerationConverter.CreateIdEnumeration(changedElementIDList);
		}

		public IdEnumeration deletedElements()
		{
			return EnumerationConverter.CreateIdEnumeration(removedElementIDList);
		}

		internal bool IsEmpty()
		{
			return changedElementIDList.Count == 0 && addedElementIDList.Count == 0 && removedElementIDList.Count == 0;
		}

		internal void Changed( Element element )
		{
			if (element != null)
			{
				int elementId = element.getUniqueName().getID();
				// Contains scans the list, so each call costs time linear in the ids gathered so
				// far.
				if (changedElementIDList.Contains( elementId ) == false)
				{
					changedElementIDList.Add( elementId );
				}
			}
		}

		internal void Added( Element element )
		{
			if (element != null)
			{
				int elementId = element.getUniqueName().getID();
				if (addedElementIDList.Contains( elementId ) == false)
				{
					addedElementIDList.Add( elementId );
				}
			}
		}

		internal void Removed( Element element )
		{
			if (element != null)
			{
				int elementId = element.getUniqueName().getID();
				if (removedElementIDList.Contains( elementId ) == false)
				{
					removedElementIDList.Add( elementId );
				}
			}
		}
	}
}
