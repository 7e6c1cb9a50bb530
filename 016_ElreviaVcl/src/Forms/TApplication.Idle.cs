namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// What a host that runs the message loop itself asks of the application (036's component
    /// designer, on the host's idle event): one idle step, and the delay of the action updates.
    /// </summary>
    public partial class TApplication
    {
        /// <summary>Milliseconds the action updates wait after idle starts; 0 or less updates at once.</summary>
        public int ActionUpdateDelay;

        /// <summary>The application's idle step, run once as its own message loop would.</summary>
        public void DoApplicationIdle()
        {
            a();
        }
    }
}
