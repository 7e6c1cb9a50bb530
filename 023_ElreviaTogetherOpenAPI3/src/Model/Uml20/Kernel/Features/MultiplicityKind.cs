using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  /// <summary>
  /// Holds the text values accepted by the multiplicity property. They must stay identical to the
  /// list in MultiplicityElement's MULTIPLICITYPropertyData, or a value written from here would
  /// fall outside the allowed set.
  /// </summary>
  public class MultiplicityKind 
  {
    /// <summary>
    /// Indicates that multiplicity is 0..1.
    /// </summary>
    public const string ZERO_TO_ONE = "0..1";

    /// <summary>
    /// Indicates that multiplicity is 1.
    /// </summary>
    public const string ONE = "1";

    /// <summary>
    /// Indicates that multiplicity is 0..*.
    /// </summary>
    public const string ZERO_TO_MANY = "0..*";

    /// <summary>
    /// Indicates that multiplicity is 1..*.
    /// </summary>
    public const string ONE_TO_MANY = "1..*";
  }
}
