/*
 * Declares an update-manager interface over a component and its ancestor, and a callback interface
 * that takes its events. The manager reports whether it has descendants or is one, and offers
 * revert, rename, name checks, notification and update. The callback hears Updating, Updated and
 * Deleting, writes components, and supplies component creation, the class group and child refusal.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.Update
{
    /// <summary>
    /// TUpdateMode and TUpdateFilterState are byte enums numbered from 0 in the order they are
    /// declared.
    /// </summary>
    public enum TUpdateMode : byte
    {
        umNone,
        umUpdate,
        umFilter
    }

    public enum TUpdateFilterState : byte
    {
        usFilter,
        usReading,
        usWriting
    }

    public interface IUpdateManager
    {
        bool CanRevert(MarshalByRefObject Instance, MemberInfo PropInfo);

        [Browsable(false)]
        Component Component { get; }

        [Browsable(false)]
        Component Ancestor { get; }

        [Browsable(false)]
        bool HasDescendents { get; }

        [Browsable(false)]
        bool IsDescendent { get; }

        void Modified();
        bool NameExists([In] string Name);
        void Notification(MarshalByRefObject Component, TOperation Operation);
        void RenameComponent([In] string CurrentName, [In] string NewName);
        void RenameDescendents([In] string CurrentName, [In] string NewName);
        void Revert(MarshalByRefObject Instance, MemberInfo PropInfo);
        void Update();
    }

    public interface IUpdateManagerCallback
    {
        void Updating([In] IUpdateManager Context);
        void Updated([In] IUpdateManager Context);
        void Deleting([In] IUpdateManager Context, MarshalByRefObject Instance);
        void WriteComponent(TWriter Writer, Component Component);
        /// <summary>
        /// The component an ancestor's new component is read into (null: the manager makes one),
        /// the class group it is read under, and the children it must not take.
        /// </summary>
        Component CreateComponent(Elrevia.Delphi.ClassReference ComponentClass, Component Owner);
        Elrevia.Delphi.ClassReference GetActiveClassGroup();
        void RefuseChildren(Component AComponent);
    }
}
