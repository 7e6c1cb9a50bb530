/*
 * Holds a command's text, type and sizes until the command is used, then asks the connection for a
 * concrete command and forwards the work to it. Morphed creates that command on first need and
 * caches it in FMorphedCommand. The setters store each value locally and also pass it on if a
 * morphed command exists, so settings made before or after creation both reach it. Closing frees
 * the morphed command and clears the field, so a later call builds a fresh one from the stored
 * settings.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
    /// <summary>
    /// The command a connection gives before its type is known: text, type and sizes are kept
    /// here, and when it opens it becomes the command its driver makes for that type
    /// (TDBXConnection.CreateMorphCommand), which it then runs.
    /// </summary>
    [TUnitName("ZaldeTix.DBXCommon")]
    public class TDBXMorphicCommand : TDBXCommand
    {
        internal TDBXCommand FMorphedCommand;
        /// <summary>
        /// Minus one means not set. Morphed copies a size only when it is zero or more, so a size
        /// of 0 is passed on but the default is not.
        /// </summary>
        internal long FRowSetSize = -1;
        internal long FMaxBlobSize = -1;

        public TDBXMorphicCommand(TDBXContext DBXContext, TDBXConnection Connection) : base(DBXContext)
        {
            FConnection = Connection;
        }

        /// <summary>The driver's command for this command's type; an unknown type is the framework's error.</summary>
        internal TDBXCommand Morphed()
        {
            if (FMorphedCommand == null)
            {
                TDBXCommand Command = FConnection.CreateMorphCommand(this);
                // A null result means the connection made no command for this type; the error
                // message names the type.
                if (Command == null)
                    throw new TDBXError(TDBXErrorCodes.NotSupported, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), ZaldeTix.Units.DBXCommonResStrs.SInvalidCommand), new object[] { GetCommandType() }));
                Command.FConnection = FConnection;
                Command.FCommandType = GetCommandType();
                Command.FText = GetText();
                // The sizes are applied after the text and type are copied, and only if a setter
                // was called before creation.
                if (FRowSetSize >= 0) Command.SetRowSetSize(FRowSetSize);
                if (FMaxBlobSize >= 0) Command.SetMaxBlobSize(FMaxBlobSize);
                FMorphedCommand = Command;
            }
            return FMorphedCommand;
        }

        protected internal override void SetRowSetSize([In] long RowSetSize)
        {
            FRowSetSize = RowSetSize;
            if (FMorphedCommand != null) FMorphedCommand.SetRowSetSize(RowSetSize);
        }

        protected internal override void SetMaxBlobSize([In] long MaxBlobSize)
        {
            FMaxBlobSize = MaxBlobSize;
            if (FMorphedCommand != null) FMorphedCommand.SetMaxBlobSize(MaxBlobSize);
        }

        protected internal override void SetText([In] string Value)
        {
            base.SetText(Value);
            if (FMorphedCommand != null) FMorphedCommand.SetText(Value);
        }

        protected internal override long GetRowsAffected()
        {
            // With no morphed command yet, this returns 0 instead of creating one.
            return FMorphedCommand == null ? 0 : FMorphedCommand.GetRowsAffected();
        }

        protected internal override TDBXRow CreateParameterRow()
        {
            return Morphed().CreateParameterRow();
        }

        protected internal override TDBXReader DerivedGetNextReader()
        {
            return Morphed().DerivedGetNextReader();
        }

        protected internal override void DerivedOpen()
        {
            Morphed().Open();
        }

        protected internal override void DerivedClose()
        {
            // This check makes closing an unopened command do nothing. Clearing the field makes
            // the next Morphed call build a new command with the stored text and sizes.
            if (FMorphedCommand != null)
            {
                FMorphedCommand.Close();
                FMorphedCommand.Free();
                FMorphedCommand = null;
            }
        }

        protected internal override void DerivedPrepare()
        {
            Morphed().DerivedPrepare();
        }

        protected internal override TDBXReader DerivedExecuteQuery()
        {
            return Morphed().DerivedExecuteQuery();
        }

        protected internal override void DerivedExecuteUpdate()
        {
            Morphed().DerivedExecuteUpdate();
        }

        protected internal override void DerivedClearParameters()
        {
            // When no morphed command exists, this clears nothing and does not create one.
            if (FMorphedCommand != null) FMorphedCommand.DerivedClearParameters();
        }
    }
}
