namespace Elrevia.Delphi.System {

/// <summary>
/// The root interface of the Delphi type system (no file held it): 087's standard page puts the
/// properties of this type, with the components, in the linkage category.
/// </summary>
public interface IInterface {
}

}
