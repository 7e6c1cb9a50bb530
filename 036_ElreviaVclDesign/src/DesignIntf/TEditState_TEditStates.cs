/*
 * Edit capabilities appear both as an ordinal enum and as a matching flag set, where ordinal n
 * maps to bit 1 << n. IEditHandler.GetEditState returns the set.
 */
using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.DesignIntf
{
    public enum TEditStates : byte
    {
        esCanUndo, esCanRedo, esCanCut, esCanCopy, esCanPaste, esCanDelete, esCanEditOle, esCanPrint, esCanSelectAll, esCanCreateTemplate, esCanElide, esCanZOrder, esCanTabOrder
    }

    /// <summary>
    /// ushort is needed because thirteen flags reach 0x1000, beyond a byte; for example, esCanCopy
    /// | esCanPaste is 0x08 | 0x10 = 0x18.
    /// </summary>
    [Serializable]
    [Flags]
    [TSetElementType(typeof(TEditStates))]
    public enum TEditState : ushort
    {
        esCanUndo = 0x01,
        esCanRedo = 0x02,
        esCanCut = 0x04,
        esCanCopy = 0x08,
        esCanPaste = 0x10,
        esCanDelete = 0x20,
        esCanEditOle = 0x40,
        esCanPrint = 0x80,
        esCanSelectAll = 0x100,
        esCanCreateTemplate = 0x200,
        esCanElide = 0x400,
        esCanZOrder = 0x800,
        esCanTabOrder = 0x1000,
    }
}
