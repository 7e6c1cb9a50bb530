/*
 * Gives one undo context its own view of the undo and redo stacks that UndoService holds for all
 * contexts. Each stack is an ArrayList whose top is its last element, and every lookup scans from
 * the end, keeping only units whose IsApplicable accepts this manager's context. Undo and Redo
 * wrap the chosen units in an UndoCommand and pass it to the command processor. That command calls
 * UndoUnit.Do on each unit, which moves the unit to the other stack. Dispose drops the file
 * history of a diagram context through the service.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Undo;
using Elrevia.Together.InternalAPI.Undo;


namespace Elrevia.Together.Core.Undo
{

    internal class UndoManager : IUndoManager
    {
        /// <summary>
        /// Command run by the command processor. It applies its units in array order and stops at
        /// the first one whose CanDo fails, showing a message built from that unit's Description,
        /// so units applied before it stay applied.
        /// </summary>
        private class UndoCommand : ICommand
        {
			/// <summary>
			/// Caption and format string for that message, loaded once from the resources; the
			/// failing unit's Description fills the format argument.
			/// </summary>
			private static string cannotUndoTitle = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("cannot_undo_title");
			private static string cannotUndoMessage = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("cannot_undo_message");
			
            private UndoUnit[] m_units;
            public UndoCommand(UndoUnit[] units)
            {
                m_units = units;
            }
            public UndoCommand(UndoUnit unit)
            {
                m_units = new UndoUnit[] { unit };
            }
            public void Execute()
            {
                for (int i = 0; i < m_units.Length; i++)
                {
                    if (!m_units[i].CanDo())
                    {
						string message = string.Format(cannotUndoMessage, m_units[i].Description);
						MessageBox.Show(message, cannotUndoTitle);
                        return;
                    }
                    m_units[i].Do();
                }
            }
        }

        private UndoService m_undoService;
        private IUndoContext m_context;

        public UndoManager(UndoService undoService,IUndoContext context)
        {
            m_undoService = undoService;
            m_context = context;
        }

        /// <summary>
        /// Returns false when no unit on the undo stack applies to this context; otherwise the
        /// topmost such unit's CanDo decides, and a deeper unit is never tried in its place.
        /// </summary>
        public bool CanUndo()
        {
            bool result = false;
            UndoUnit unit = GetNextApplicableUndoUnit();
            if (unit != null)
            {
                result = unit.CanDo();
            }
            return result;
        }

        /// <summary>
        /// Only the topmost applicable unit is undone; non-applicable units above it stay where
        /// they are.
        /// </summary>
        public void Undo()
        {
            UndoUnit unit = GetNextApplicableUndoUnit();
            if (unit != null)
            {
                Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteCommand(
                    new UndoCommand(unit));
            }
        }

        public bool CanRedo()
        {
            bool result = false;
            UndoUnit unit = GetNextApplicableRedoUnit();
            if (unit != null)
            {
                result = unit.CanDo();
            }
            return result;
        }

        public IUndoUnit[] GetUndoUnits()
        {
            return GetUndoableUnits(m_undoService.UndoStack);
        }

        public IUndoUnit[] GetRedoUnits()
        {
            return GetUndoableUnits(m_undoService.RedoStack);
        }

        public void Redo()
        {
            UndoUnit unit = GetNextApplicableRedoUnit();
            if (unit != null)
            {
                Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteCommand(
                    new UndoCommand(unit));
            }
        }

        /// <summary>
        /// Redoes exactly count applicable units taken from the top of the redo stack, or does
        /// nothing when fewer than count apply or count is below 1.
        /// </summary>
        public void Redo( int count )
        {
            UndoUnit[] units = GetApplicableUndoUnits( m_undoService.RedoStack, count );
            if ( units != null )
            {
                Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteCommand(
                    new UndoCommand( units ) );
            }
        }

        public void Undo( int count )
        {
            UndoUnit[] units = GetApplicableUndoUnits( m_undoService.UndoStack, count );
            if ( units != null )
            {
                Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess.CommandProcessor.ExecuteCommand(
                    new UndoCommand( units ) );
            }
        }

		/// <summary>
		/// Only contexts whose id starts with "diagram:" are handled; the rest of the id is passed
		/// to the service as a file path, which then purges units whose every file state is
		/// suppressed.
		/// </summary>
		public void Dispose()
		{
			if ( m_context.ContextId.StartsWith( "diagram:" ) )
			{
				string diagramId = m_context.ContextId.Substring( "diagram:".Length );
				m_undoService.DeleteHistoryForFilePath( diagramId );
			}
		}

        private UndoUnit GetNextApplicableUndoUnit()
        {
            return GetApplicableUndoUnit( m_undoService.UndoStack );
        }
        private UndoUnit GetNextApplicableRedoUnit()
        {
            return GetApplicableUndoUnit(m_undoService.RedoStack);
        }
        /// <summary>
        /// Returns the topmost unit applicable to this context, skipping others, or null for an
        /// empty stack or no match.
        /// </summary>
        private UndoUnit GetApplicableUndoUnit(System.Collections.ArrayList stack)
        {
            UndoUnit result = null;
            for (int i = stack.Count - 1;  i >= 0; i--)
            {
                UndoUnit unit = stack[i] as UndoUnit;
                if (unit.IsApplicable(m_context))
                {
                    result = unit;
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Example: count 2 over the stack [A(this), B(other), C(this)] takes C, skips B, takes A
        /// and returns [C, A], top first, which is the order UndoCommand applies them. With count 3
        /// only two match, so the result is null.
        /// </summary>
        private UndoUnit[] GetApplicableUndoUnits( System.Collections.ArrayList stack, int count )
        {
            UndoUnit[] result = null;

            if ( count < 1 )
            {
                return result;
            }
            
            System.Collections.ArrayList unitsFound = new System.Collections.ArrayList();
            for ( int i = stack.Count - 1;  i >= 0; i-- )
            {
                UndoUnit unit = stack[ i ] as UndoUnit;
                if ( unit.IsApplicable( m_context ) )
                {
                    unitsFound.Add( unit );
                    if ( unitsFound.Count == count )
                    {
                        break;
                    }
                }
            }

            if ( unitsFound.Count == count )
            {
                result = new UndoUnit[ count ];
                for ( int i = 0; i < count; i++ )
                {
                    result[ i ] = unitsFound[ i ] as UndoUnit;
                }
            }

            return result;
        }

        private IUndoUnit[] GetUndoableUnits( System.Collections.ArrayList stack )
        {
            /* Iterate over all undo units, gathering them into "undoableUnits".
             * Stop iterating when you encounter a unit not applicable in this context, 
             * or such that intersects in files with an already found one. */

            System.Collections.ArrayList undoableUnits = new System.Collections.ArrayList();
            Elrevia.Together.InternalAPI.Util.Hashset affectedFiles = new Elrevia.Together.InternalAPI.Util.Hashset();

            // take care to iterate the undo stack from its end
            for (int i = stack.Count - 1; i >= 0; i--)
            {
                UndoUnit unit = stack[i] as UndoUnit;
                // Until the first applicable unit is found, non-applicable units are skipped; if
                // that first unit fails CanDo, the scan stops and the list stays empty.
                if (undoableUnits.Count == 0)
                {
                    if (unit.IsApplicable(m_context))
                    {
                        if (!unit.CanDo())
                        {
                            break;
                        }
                        undoableUnits.Add(unit);
                        Elrevia.Together.InternalAPI.Util.Hashset unitHistories = new Elrevia.Together.InternalAPI.Util.Hashset();
                        foreach (FileState state in unit.FileStates)
                        {
                            unitHistories.Add(state.History);
                        }
                        affectedFiles.AddRange(unitHistories);
                    }
                }
                else
                {
                    // After the first unit, each unit's file histories are gathered. Applicable
                    // units join the list and add their files, non-applicable units sharing no
                    // file are skipped, and one that shares a file ends the scan. Example:
                    // top-down [C(this,f1), B(other,f2), A(this,f3), Z(other,f1)] yields [C, A].
                    Elrevia.Together.InternalAPI.Util.Hashset unitHistories = new Elrevia.Together.InternalAPI.Util.Hashset();
                    foreach (FileState state in unit.FileStates)
                    {
                        unitHistories.Add(state.History);
                    }

                    if (unit.IsApplicable(m_context))
                    {
                        affectedFiles.AddRange(unitHistories);
                        undoableUnits.Add(unit);                        
                    }
                    else
                    {
                        if (Elrevia.Together.InternalAPI.Util.Hashset.Intersect(affectedFiles, unitHistories).Count > 0)
                        {
                            break;
                        }
                    }
                }
            }

            return (IUndoUnit[])undoableUnits.ToArray(typeof(IUndoUnit));
        }
    }
}
