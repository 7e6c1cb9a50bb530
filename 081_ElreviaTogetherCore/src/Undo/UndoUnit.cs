/*
 * Represents one undoable step: a set of file states, each a position in some file's history, plus
 * the contexts the step applies to. The same unit serves as both undo and redo. m_applied is false
 * while the unit sits on the undo stack and true after it has been undone and moved to the redo
 * stack. CanDo checks that every history still stands where this unit expects. Do runs UndoOrRedo
 * in a model batch, which moves each history one step and moves the unit to the other stack.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;

using Elrevia.Together.OpenAPI3.Undo;

using Elrevia.Together.OpenAPI3.Commands;

using Elrevia.Together.InternalAPI.Undo;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Together.Core.Undo
{
    internal class UndoUnit : IUndoUnit
    {
        #region Constructor

        public UndoUnit(UndoService undoService, IUndoContext[] contexts, IFileState[] fileStates, string description)
        {
            // Contexts and states are copied into sets; m_id comes from a static counter and
            // appears only in ToString.
            m_applicableContexts.AddRange(contexts);
            m_fileStates.AddRange(fileStates);
            m_description = description;
            m_undoService = undoService;
            m_id = m_UndoUnitCounter++;
        }
        #endregion
        #region IUndoUnit Members

        public IUndoContext[] GetApplicableContexts()
        {
            IUndoContext[] result = new IUndoContext[m_applicableContexts.Count];
            m_applicableContexts.CopyTo(result, 0);
            return result;
        }

        public void Do()
        {
            ModelAccess.getInstance().getTransactionHelper().ExecuteBatchProcess(new ModelBatch(UndoOrRedo), new object[] { });
        }

        private string m_description;
        public bool IsApplicable(IUndoContext context)
        {
            return m_applicableContexts.Contains(context);
        }


        public string Description
        {
            get
            {
                if (m_description != null)
                {
                    return m_description;
                }

                return "";
            }
        }

        /// <summary>
        /// Example: for a state with Index 4, the history must be at 4 before an undo, and at 3
        /// after the undo (m_applied true) for a redo. If a later command moved any of the
        /// histories, CanDo returns false. A unit with no file states always returns true.
        /// </summary>
        public bool CanDo()
        {
            bool result = true;
            
            if (m_applied)
            {
                foreach (IFileState state in m_fileStates)
                {
                    if (state.Index != state.History.CurrentStateIndex + 1)
                    {
                        result = false;
                        break;
                    }
                }
            }
            else
            {
                foreach (IFileState state in m_fileStates)
                {
                    if (state.Index != state.History.CurrentStateIndex)
                    {
                        result = false;
                        break;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Private members
 
        /// <summary>
        /// PrepareForUndo runs on every file's proxy first. In both directions, histories whose
        /// target state is absent are switched before those whose target exists. Undo moves each
        /// history to Index - 1 and redo moves it back to Index. Exceptions are traced and
        /// swallowed, and OnUndoFinished still fires.
        /// </summary>
        private object UndoOrRedo(params object[] arguments)
        {
            try
            {
                m_undoService.FireUndoStarting();
                foreach(IFileState state in m_fileStates)
                {
                    ((FileHistory)state.History).getFileProxy().PrepareForUndo();
                }

                if (m_applied)
                {
                    ArrayList deletedHistories = new ArrayList();
                    foreach (IFileState state in m_fileStates)
                    {
                        if(!state.Exists)
                        {
                            state.History.CurrentStateIndex = state.Index;    
                        }
                        else
                        {
                            deletedHistories.Add(state);
                        }
                    }
                    foreach (IFileState state in deletedHistories)
                    {
                        state.History.CurrentStateIndex = state.Index;
                    }
                    m_undoService.RedoStack.Remove(this);
                    m_undoService.UndoStack.Add(this);
                    m_applied = false;
                }
                else
                {
                    ArrayList deletedHistories = new ArrayList();
                    foreach (IFileState state in m_fileStates)
                    {
                        IFileState previousState = state.History.GetState(state.Index - 1);
                        if (!previousState.Exists)
                        {
                            state.History.CurrentStateIndex = state.Index - 1;
                        }
                        else
                        {
                            deletedHistories.Add(state);
                        }
                    }
                    foreach (IFileState state in deletedHistories)
                    {
                        state.History.CurrentStateIndex = state.Index - 1;
                    }
                    m_undoService.UndoStack.Remove(this);
                    m_undoService.RedoStack.Add(this);
                    m_applied = true;
                }
                return null;
            }
            catch (Exception exc)
            {
                DebugMonitor.TraceException(this, exc);
                return null;
            }
            finally
            {
                m_undoService.FireUndoFinished();
            }
        }
        #endregion

        #region Debugging miscellaneous

        public override string ToString()
        {
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            builder.Append("UndoUnit ");
            builder.Append(m_id.ToString());
            builder.Append(":");
            builder.Append(Description);
            builder.Append("\n");

            builder.Append("File states:\n");
            builder.Append('+', 80);
            builder.Append("\n");
            int counter = 1;
            int totalCount = this.m_fileStates.Count;
            foreach (FileState state in m_fileStates)
            {
                builder.Append("\t");
                builder.Append("FilePath:");
                builder.Append(state.History.FilePath);
                builder.Append(",");
                builder.Append(state.ToString());
                builder.Append("\n");

                if (counter++ != totalCount)
                {
                    builder.Append('+', 80);
                    builder.Append("\n");
                }
            }
            builder.Append("\n");
            return builder.ToString();
        }
        #endregion

        /// <summary>
        /// UndoManager and UndoService read this to gather each state's History.
        /// </summary>
        internal System.Collections.ICollection FileStates
        {
            get
            {
                return m_fileStates.Clone() as System.Collections.ICollection;
            }
        }

        /// <summary>
        /// True only when no file state returns false from getSupressCaching. The service calls
        /// this after suppressing caching on deleted histories, to purge units from both stacks.
        /// </summary>
        internal bool IsObsolete()
        {
            bool result = true;
            foreach(FileState state in m_fileStates)
            {
                if (!state.getSupressCaching())
                {
                    result = false;
                    break;
                }
            }
            return result;
        }

        private Hashset m_applicableContexts = new Hashset();
        private Hashset m_fileStates = new Hashset();
        private int m_id = -1;
        /// <summary>
        /// False while the unit is on the undo stack; true once it has been undone.
        /// </summary>
        private bool m_applied = false;
        private UndoService m_undoService;
        private static int m_UndoUnitCounter = 1;


    }

}
