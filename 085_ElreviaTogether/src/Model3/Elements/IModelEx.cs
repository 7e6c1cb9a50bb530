/*
 * Extends the public model interface with the internal services a model implementation exposes:
 * the unique-name registry, a model registry, a performer launcher, a link booster and a
 * transaction helper. It also adds transaction control. Begin and commit come with and without a
 * sendNotification flag, rollback takes none, and the current phase can be read back as a
 * ModelTransactionState.
 */
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;

using Elrevia.Together.Model3.Uniquename;
using Elrevia.Together.Model3.Elements.Transaction;

namespace Elrevia.Together.Model3.Elements
{
    internal interface IModelEx : Elrevia.Together.OpenAPI3.Model.Elements.Model
    {
        IUINRegistry Registry { get; }
        ModelRegistry ModelRegistry { get; }
        PerformerLauncher Launcher { get; }

        void releaseDeltaProviders();
        void attachDeltaProviders();

        bool BeginTransaction();
        bool BeginTransaction(bool sendNotification);

        void CommitTransaction(bool sendNotification);
        void CommitTransaction();
        void RollbackTransaction();
        /// <summary>
        /// Reports one of Ready, InTransaction or PostProcess.
        /// </summary>
        ModelTransactionState TransactionState { get; }

        bool IsEmpty();
        LinkBooster LinkBooster { get; }

        TransactionHelper TransactionHelper { get; }

        /// <summary>
        /// Books a model event on an element into the open transaction.
        /// </summary>
        void Notify(ModelEventType eventType, ElementImpl element);

    }

    internal delegate void ModelEndTransactionHandler(bool sendNotification);
}
