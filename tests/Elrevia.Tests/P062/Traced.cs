namespace Sample
{
    #region Orders Requirement: Total - FR42
    //<CaliberRMComment key="Mwo0MgoxCjIKNwpsb2NhbGhvc3QKMTIz">
    //////////////////////////////////////////////////
    //Requirement: Total - FR42
    //Version:  1.2
    //</CaliberRMComment>
    #endregion
    public class Order { }
}
