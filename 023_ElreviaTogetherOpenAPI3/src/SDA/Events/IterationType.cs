namespace Elrevia.Together.OpenAPI3.SDA.Events {
/// <summary>
/// Loop kinds; the numbers are explicit and not in declaration order, so keep each one as is.
/// </summary>
public enum IterationType {
    For=4,     
    /// <summary> 
    /// while(...){...}
    /// </summary>
  	While_Pred = 6,
    /// <summary> 
    /// do{...} while(...);
    /// </summary>
    While_Post = 7,
	/// <summary>for-each</summary>
	ForEach = 5
}
}
