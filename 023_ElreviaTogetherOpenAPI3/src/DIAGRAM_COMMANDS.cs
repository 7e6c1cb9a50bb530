/// <summary>
/// Numbers the diagram commands, from opening a diagram to closing all of them.
/// </summary>
public enum DIAGRAM_COMMANDS
{
     OpenDiagram           = 1
    ,OpenDiagramFromFile   = 2
    ,CreateElement         = 3
    ,CloseDiagram          = 4
    ,CloseAll              = 5
}
