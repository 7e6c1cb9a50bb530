/*
 * Declares the signatures of the action and hint callbacks, which report back through ref
 * parameters, and the three states an action list can be in.
 */
namespace Elrevia.Vcl.ActnList {
    using Elrevia.Vcl.Classes;
    
    
    public delegate void TActionEvent(TBasicAction Action, ref bool Handled);
    
    public enum TActionListState : byte {
        
        asNormal = 0,
        
        asSuspended = 1,
        
        asSuspendedEnabled = 2,
    }
    
    public delegate void THintEvent(ref string HintStr, ref bool CanShow);
}
