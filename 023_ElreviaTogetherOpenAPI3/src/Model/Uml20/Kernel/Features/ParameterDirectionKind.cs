using Elrevia.Together.OpenAPI3.Model.Metainfo;
using Elrevia.Together.OpenAPI3.Model.Metainfo.Extensions;

namespace Elrevia.Together.OpenAPI3.Model.Uml20.Kernel.Features
{
  /// <summary>
  /// Parameter direction values, all written with a "$" prefix. The summary for RETURN states that
  /// at most one parameter per operation may use it, but nothing in this class enforces that.
  /// </summary>
  public class ParameterDirectionKind 
  {
    /// <summary>
    /// Indicates that the parameter is in.
    /// </summary>
    public const string IN = "$in";

    /// <summary>
    /// Indicates that the parameter is inout.
    /// </summary>
    public const string IN_OUT = "$inout";

    /// <summary>
    /// Indicates that the parameter is out.
    /// </summary>
    public const string OUT = "$out";

    /// <summary>
    /// Indicates that the parameter represents the return type of an operation. There can be only one parameter with return parameter direction in an operation.
    /// </summary>
    public const string RETURN = "$return";
  }
}
