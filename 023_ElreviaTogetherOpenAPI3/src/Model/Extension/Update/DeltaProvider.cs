namespace Elrevia.Together.OpenAPI3.Model.Extension.Update
{
    /// <summary>
    /// Contract between the change tracker and the persistence layer. The first two methods belong
    /// to persistence, the rest to model extensions. A delta handed out by startSavingChanges stays
    /// pending until finishSavingChanges is called with that same delta.
    /// </summary>
    public interface DeltaProvider
    {
        ///////////////////////////////////////////////////////////////
        //      methods to be used within the persitence layer       //
        ///////////////////////////////////////////////////////////////

        /**
         *  retrieves the currently processed model delta
         *  (only add, change and delete is stored, not the individual operations)
         *  this method is called by the persitence layer when it is told to
         *  save the deltas being tracked
         */
        ExternalDelta startSavingChanges();


        /**
         *  this method is called by the persitence layer after is has saved
         *  the externally delta provided
         *  it can now be removed and will no longer be passed to the
         *  resolveExternalDelta method
         */
        void finishSavingChanges( ExternalDelta modelDelta );


       
        ///////////////////////////////////////////////////////////////
        //        methods to be used within model extensions         //
        ///////////////////////////////////////////////////////////////
        
        // the persistence layer will only provide resolved changes
        // it is currently not evident what to make of unresolved added/changes
        // deletions

        /**
         *  informs the provider that it is now tracking external deltas
         *  it is safe to call this method any number of times
         *  the provider will track its own attachment-state
         */      
        void attach();

        /**
         *  informs the provider that it is no longer tracking external deltas
         *  it is safe to call this method any number of times
         *  the provider will track its own attachment-state
         */
        void release();

        /**
         *  clears all unprocessed deltas
         *  can be used when an external process probably didn't catch the
         *  model changed event
         *  it is safe to call this method any number of times at any time
         *  unprocessed changes that haven't been provided to the persistence
         *  dude ASAP are lost!
         */
        void clear();
    }    
}
