/*
 * A callback type that takes one IDesignNotification to register.
 */
namespace Elrevia.Vcl.Design.DesignIntf
{
	public delegate void TRegisterDesignNotification(IDesignNotification DesignNotification);
}
