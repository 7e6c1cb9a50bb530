/*
 * Exposes the UML version setting of a Together project.
 */
namespace Elrevia.Together.OpenAPI3.IDECore.Project
{
    public interface ITGProject
    {
        UMLVersion UMLVersion
        {get;}
    }
}
