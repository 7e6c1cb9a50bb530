/*
 * Abstracts two host services: reading the user's home directory, and running a Runnable as one
 * undoable command with a description.
 */
using com.ms.vjsharp.cor;
using java.lang;

namespace com.elrevia.refactoring.gate
{
    [JavaInterface()]
    public interface PlatformGate
    {
        string getUserHome();

        void wrapIntoUndoableCommand(Runnable executor, string description);
    }
}
