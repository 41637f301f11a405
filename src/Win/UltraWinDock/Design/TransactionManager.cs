/*
 * Wraps at most one designer transaction from the IDesignerHost service and tags it with a
 * TransactionType. Only a commit or cancel with the same type can end it. StartTransaction refuses
 * to open a transaction while this wrapper or the host already has one open. Commit and Cancel
 * reset the type to None and drop the transaction, so a new one can start afterwards.
 */
namespace Infragistics.Win.UltraWinDock.Design
{
    using Infragistics.Shared;
    using System;
    using System.ComponentModel.Design;

    internal class TransactionManager
    {
        private DesignerTransaction transaction;
        /// <summary>
        /// This value is meaningful only while transaction is non-null.
        /// </summary>
        private Infragistics.Win.UltraWinDock.TransactionType transactionType;

        private IServiceProvider theServiceProvider;

        internal TransactionManager(IServiceProvider provider)
        {
            if (provider == null)
                throw new ArgumentNullException("provider", "Invalid provider specified");			

            this.theServiceProvider = provider;
        }


        internal bool IsInTransaction
        {
            get { return this.transaction != null; }
        }
        internal bool IsHostInTransaction
        {
            get
            {
                // When the host service is missing, the host counts as not being in a transaction.
                IDesignerHost host = this.theServiceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
                if (host == null)
                    return false;

                return host.InTransaction;
            }
        }
        internal Infragistics.Win.UltraWinDock.TransactionType TransactionType
        {
            get { return this.transactionType; }
        }
        internal bool StartTransaction(Infragistics.Win.UltraWinDock.TransactionType type, string name)
        {
            // A false result tells the caller that no transaction was opened. Changes made inside
            // an outer host transaction therefore belong to that outer transaction.
            if (this.IsInTransaction || this.IsHostInTransaction)
                return false;

            IDesignerHost host = this.theServiceProvider.GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (host == null)
                return false;

            this.transaction = host.CreateTransaction(name);
            this.transactionType = type;
            return true;
        }

        internal bool CommitTransaction(Infragistics.Win.UltraWinDock.TransactionType type)
        {
            if (!this.IsInTransaction)
                return false;

            // If the types do not match, the call returns false and leaves the transaction open.
            // For example, a transaction started with one type is unaffected by a commit passing
            // another type.
            if (type != this.transactionType)
                return false;

            this.transaction.Commit();
			// Clearing both fields lets StartTransaction succeed again.
			this.transactionType = Infragistics.Win.UltraWinDock.TransactionType.None;
            this.transaction = null;
            return true;
        }

        internal bool CancelTransaction(Infragistics.Win.UltraWinDock.TransactionType type)
        {
            if (!this.IsInTransaction)
                return false;

            if (type != this.transactionType)
                return false;

            this.transaction.Cancel();
			this.transactionType = Infragistics.Win.UltraWinDock.TransactionType.None;
            this.transaction = null;
            return true;
        }
    }
}
