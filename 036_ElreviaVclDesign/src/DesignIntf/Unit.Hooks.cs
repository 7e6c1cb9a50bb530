using System;
using System.Reflection;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignIntf
{
    // The registration hooks of the DesignIntf unit: its Register wrappers call them, the
    // DesignEditors unit and the component registry install them. Written from those callers.
    public delegate void TRegisterPropertyEditorProc(Type PropertyType, ClassReference ComponentClass, string PropertyName, TBasePropertyEditor.bt EditorClass);
    public delegate TBasePropertyEditor.bt TPropertyMapperFunc(MarshalByRefObject Obj, MemberInfo PropInfo);
    public delegate void TRegisterPropertyMapperProc(TPropertyMapperFunc Mapper);
    public delegate void TRegisterComponentEditorProc(ClassReference ComponentClass, TBaseComponentEditor.bu ComponentEditor);
    public delegate void TRegisterSelectionEditorProc(ClassReference ComponentClass, TBaseSelectionEditor.bv SelectionEditor);
    public delegate void TRegisterCustomModuleProc(int Group, ClassReference ComponentBaseClass, TBaseCustomModule.bw CustomModuleClass);
    public delegate void TSetPropertyEditorGroupProc(TBasePropertyEditor.bt EditorClass, ClassReference GroupClass);
    public delegate void TRegisterPropertyInCategoryProc(string CategoryName, ClassReference ComponentClass, Type PropertyType, string PropertyName);
    public delegate void TRegisterDragTargetProc(string SourceName, TDragTarget.cc TargetClass);
    public delegate void TRegisterDesignDragObjectProc(Elrevia.Vcl.Controls.TDragObject.gw DragObjectClass);

    /// <summary>The kind of the edited property's type.</summary>
    public interface IPropertyKind
    {
        Elrevia.Vcl.TypInfo.TTypeKind GetKind();
    }

    /// <summary>Marks the editor a component gets when none is registered for its class.</summary>
    public interface IDefaultEditor : IComponentEditor
    {
    }

    /// <summary>Marks the editors of event (method) properties.</summary>
    public interface IMethodProperty
    {
    }

    /// <summary>The selection editors that apply to a selection.</summary>
    public interface ISelectionEditorList
    {
        ISelectionEditor Get(int Index);
        int GetCount();
        int Count { get; }
        ISelectionEditor this[int Index] { get; }
    }

    public partial class Unit
    {
        public static TRegisterPropertyEditorProc RegisterPropertyEditorProc;
        public static TRegisterPropertyMapperProc RegisterPropertyMapperProc;
        public static TRegisterComponentEditorProc RegisterComponentEditorProc;
        public static TRegisterSelectionEditorProc RegisterSelectionEditorProc;
        public static TRegisterCustomModuleProc RegisterCustomModuleProc;
        public static TSetPropertyEditorGroupProc SetPropertyEditorGroupProc;
        public static TRegisterPropertyInCategoryProc RegisterPropertyInCategoryProc;
        public static TRegisterDragTargetProc RegisterDragTargetProc;
        public static TRegisterDesignDragObjectProc RegisterDesignDragObjectProc;
    }
}
