/*
 * Turns design-model change events into the contents of one reused DSDelta. attach subscribes
 * ModelChangedHandler to DesignModelAccess.Model.Changed. startSavingChanges creates the delta on
 * first use, then defrosts, clears and returns it. Each change event that arrives while attached
 * copies its created, changed and deleted ids into the delta and then freezes it.
 * finishSavingChanges fires a model change event and freezes the delta; release unsubscribes,
 * fires one more event and resets the delta.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	public class DSDeltaProvider : DeltaProvider
	{
		private bool myIsAttached = false;
		private DSDelta myDelta = null;
		/// <summary>
		/// Kept so that release removes the same delegate instance that attach added.
		/// </summary>
		private event DSChangeHandler myDSModelListener = null;
		public DSDeltaProvider()
		{
		}
		/// <summary>
		/// Runs on every design-model change event; while detached, or before the first
		/// startSavingChanges(), it does nothing, so changes made then are never recorded.
		/// </summary>
		private void ModelChangedHandler( IDSDelta delta )
		{
			if (!Attached || getDelta() == null) return;
			
			try
			{
				foreach( string id in delta.getCreatedElements() ) getDelta().registerAdded( id );
				foreach( string id in delta.getChangedElements() ) getDelta().registerChanged( id );
				foreach( string id in delta.getDeletedElements() ) getDelta().registerDeleted( id );
			}
			finally
			{
				// Placed in finally so the delta is marked frozen even if an enumeration throws;
				// ids copied before the failure stay in it.
				getDelta().Freeze();
			}
		}
		
		public ExternalDelta startSavingChanges()
		{
			// Created once and reused, so every call returns the same DSDelta object.
			if ( myDelta == null ) myDelta = new DSDelta();
			
			lock (this)
			{
				// Being unfrozen here means no event or finishSavingChanges froze it since the
				// last start; this is only traced, and the reset still happens.
				if (! myDelta.IsFrozen)
					GlobalLog.Instance.Trace(5, "Logic error", "ModelBasics",  this, "CAUTION", "Resetting unfrozen delta: myDelta is not frozen while in startSavingChanges()");
				
				myDelta.Defrost();
				myDelta.clear();
			}
			
			return myDelta;
		}

		public void finishSavingChanges( ExternalDelta delta )
		{
			if ( Attached )
			{
				// A delta of any other type is ignored, as is every call made while detached.
				if ( delta is DSDelta )
				{
					DesignModelAccess.Model.FireChangeEvent();

					((DSDelta)delta).Freeze();
				}
			}
		}

        public void attach()
		{
            myDSModelListener = new DSChangeHandler( this.ModelChangedHandler );
            DesignModelAccess.Model.Changed += myDSModelListener;
			myIsAttached = true;
		}
		public void release()
		{
			if ( Attached )
			{			
				// The handler is removed before FireChangeEvent, so this provider does not record
				// that final event.
				DesignModelAccess.Model.Changed -= myDSModelListener;
				DesignModelAccess.Model.FireChangeEvent();

				myIsAttached = false;
			}
			
			if ( myDelta != null )
			{
				myDelta.Defrost();
				myDelta.clear();
			}
		}

		public void clear()
		{
			// Requires startSavingChanges to have run at least once, because myDelta is null until
			// then.
			this.myDelta.clear();
		}

		internal DSDelta getDelta()
		{
			return myDelta;
		}

		internal bool Attached
		{
			get
			{
				return myIsAttached;
			}
		}
	}
}
