/*
 * Collects three constant string keys, all starting with "$diagram.class.", in a struct that holds
 * nothing else.
 */
namespace Elrevia.Together.DiagramClass.Actions 
{

internal struct ClassDiagramGroup {
    public const string OBJECT_CHOOSE_CLASS = "$diagram.class.object_choose_class";
    public const string OBJECT_CHOOSE_CLASS_DYNAMIC = "$diagram.class.object_choose_class_dynamic";
    public const string OBJECT_CLASS_RELATED = "$diagram.class.object_class_related";
}
}
