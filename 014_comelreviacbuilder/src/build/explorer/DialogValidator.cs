#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer
{



/// <summary>
/// An interface enabling a page to validate a dialog before it is unmade.
/// This can be used to prevent the user from going to the next page without
/// making some changes on this page, or to prevent an OK or Apply without
/// having made a visible change.
/// </summary>
public interface DialogValidator
{
	/// <summary>
	/// Returning false stops the page change or the OK/Apply.
	/// </summary>
	bool validateDialog();
}
}
