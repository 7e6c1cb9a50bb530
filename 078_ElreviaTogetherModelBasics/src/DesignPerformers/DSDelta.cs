/*
 * Keeps three sets of element identifiers, added, changed and deleted, and exposes each as a
 * string enumeration. An IDSElement is reduced to one identifier first: its Uid if it is a
 * reference, otherwise the value from DSUtils.UinHelper.getUin. Registering an add or a delete
 * takes the identifier out of the changed set, and a change is ignored for an identifier already
 * added or deleted. As a result, the changed set never shares an entry with the other two. The
 * frozen flag is set and cleared by DSDeltaProvider, and none of the register methods read it.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	internal class DSDelta : ExternalDelta
	{
		/// <summary>
		/// Example: registerChanged("X") followed by registerAdded("X") moves X from myChanged to
		/// myAdded, and a later registerChanged("X") leaves it there.
		/// </summary>
		private Hashset myAdded = new Hashset();
		private Hashset myChanged = new Hashset();
		private Hashset myDeleted = new Hashset();

		/// <summary>
		/// Freeze and Defrost only toggle this flag; neither touches the three sets.
		/// </summary>
		private bool myFrozen = false;
		
		internal void Freeze()
		{
			myFrozen = true;
		}
		
		internal bool IsFrozen
		{
			get
			{
				return myFrozen;
			}
		}
		
		/// <summary>
		/// True only when all three sets are empty; the frozen state plays no part.
		/// </summary>
		internal bool empty()
		{
			return myAdded.Count == 0 && myChanged.Count == 0 && myDeleted.Count == 0;
		}
		
		internal void Defrost()
		{
			myFrozen = false;
		}
		
		/// <summary>
		/// Leaves myFrozen as it is, which is why DSDeltaProvider calls Defrost as a separate step.
		/// </summary>
		internal void clear()
		{
			myAdded.Clear();
			myChanged.Clear();
			myDeleted.Clear();
		}

		public StringEnumeration addedElements()
		{
			return EnumerationConverter.CreateStringEnumeration( myAdded );
		}

		public StringEnumeration changedElements()
		{
			return EnumerationConverter.CreateStringEnumeration( myChanged );
		}

		public StringEnumeration deletedElements()
		{
			return EnumerationConverter.CreateStringEnumeration( myDeleted );
		}

		/// <summary>
		/// The same element kind can be keyed two ways: references by their raw Uid, everything
		/// else by the uin helper.
		/// </summary>
		public void registerAdded( IDSElement added )
		{
			if ( !added.IsReference )
				registerAdded( DSUtils.UinHelper.getUin( added ) );
			else
			{				
				registerAdded( added.Uid );
			}
		}

		public void registerAdded( string uin )
		{
			registerAdded_unsynch( uin );
		}

		public void registerChanged( IDSElement changed )
		{
			if ( !changed.IsReference )
				registerChanged( DSUtils.UinHelper.getUin( changed ) );
			else
				registerChanged( changed.Uid );
		}
		
		public void registerChanged( string uin )
		{
			registerChanged_unsynch( uin );
		}

		public void registerDeleted( IDSElement deleted )
		{
			if ( !deleted.IsReference )
				registerDeleted( DSUtils.UinHelper.getUin( deleted ) );
			else
				registerDeleted( deleted.Uid );
		}

		public void registerDeleted( string uin )
		{
			registerDeleted_unsynch( uin );
		}

		/// <summary>
		/// While frozen this returns false and writes a level-5 trace; otherwise it returns true.
		/// </summary>
		private bool canSaveChanges()
		{
			if ( IsFrozen )
			{
				GlobalLog.Instance.Trace(5, "Info", "ModelBasics", this, "DSDeltaProvider.canSaveChanges() can not", "DSDelta is frozen, can not save changes");
				return false;
			}
			return true;
		}

		private void registerAdded_unsynch( string added )
		{
			myChanged.Remove( added );
			myAdded.Add( added );
		}

		private void registerDeleted_unsynch( string deleted )
		{
			myChanged.Remove( deleted );
			myDeleted.Add( deleted );
		}

		private void registerChanged_unsynch( string changed )
		{
			// An element created or removed within this delta is reported only as added or
			// deleted, never also as changed.
			if ( myAdded.Contains( changed ) || myDeleted.Contains( changed ) )
				return;

			myChanged.Add( changed );
		}
	}//clas DSDelta
}//namespace DesignPerformers
