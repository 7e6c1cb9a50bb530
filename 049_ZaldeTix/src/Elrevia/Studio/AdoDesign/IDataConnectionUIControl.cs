/*
 * A UI control that is given a property bag by Initialize and has a separate load step.
 */
namespace Elrevia.Studio.AdoDesign
{
public interface IDataConnectionUIControl
{
	void Initialize ( IDataConnectionProperties connectionProperties );
	void LoadProperties ();
} // interface IDataConnectionUIControl

}
