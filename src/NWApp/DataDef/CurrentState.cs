/*
 * Rebuilds the accounts table the views bind to, plus asset and liability totals, from the latest
 * and second-latest monthly logs of the open document. Reset picks both logs by date, then adds
 * one row per account with its amount in each log and adds that amount to the matching total.
 * Amount reads one account's amount in one log.
 */
using System;

namespace NWApp.DataDef
{
    /// <summary>
    /// The accounts' amounts in the latest monthly log (and the log before it), with the totals
    /// the views and the report show. Reset rebuilds it from the open document into the same
    /// CurrentStateDS instance the views are bound to.
    /// </summary>
    public static class CurrentState
    {
        /// <summary>
        /// Reset refills this single instance rather than replacing it, so the bindings to it stay
        /// valid.
        /// </summary>
        public static readonly CurrentStateDS currentState = new CurrentStateDS();

        public static double CurrentAssets;
        public static double CurrentLiability;
        public static double PreviousAssets;
        public static double PreviousLiability;
        /// <summary>
        /// Starts true; Reset clears it after a rebuild.
        /// </summary>
        public static bool IsDirty = true;

        /// <summary>
        /// Net worth of the latest log (assets less liabilities) as currency.
        /// </summary>
        public static string CurrentNWStr
        {
            // Assets 1000 and liability -300 (or 300) give 700, shown with no decimals.
            get { return (CurrentAssets - Math.Abs(CurrentLiability)).ToString("C0"); }
        }

        public static void Reset()
        {
            AccountDefs2 ad = DataStore.AccountSettings2;
            CurrentStateDS.ACCOUNTSDataTable table = currentState.ACCOUNTS;
            table.Rows.Clear();
            // Zeroed so that repeated Resets don't add onto the old sums.
            CurrentAssets = CurrentLiability = PreviousAssets = PreviousLiability = 0;

            // Newest first: logs[0] is the latest, logs[1] the one before. With a single log,
            // previous is null and every previous amount is 0.
            AccountDefs2.PERIODIC_LOGSRow[] logs = (AccountDefs2.PERIODIC_LOGSRow[])ad.PERIODIC_LOGS.Select("", "LogDate DESC");
            AccountDefs2.PERIODIC_LOGSRow last = logs.Length > 0 ? logs[0] : null;
            AccountDefs2.PERIODIC_LOGSRow previous = logs.Length > 1 ? logs[1] : null;

            foreach (AccountDefs2.ACCOUNTSRow account in ad.ACCOUNTS.Rows)
            {
                // An account with no IsAsset value counts as a liability.
                bool isAsset = !account.IsIsAssetNull() && account.IsAsset;
                double value = Amount(account, last);
                double previousValue = Amount(account, previous);

                AccountDefs2.TYPESRow type = account.TYPESRow;
                table.AddACCOUNTSRow(account.IsAccountNameNull() ? "" : account.AccountName, isAsset, value, previousValue,
                                     account.IsTypeIDNull() ? -1 : account.TypeID,
                                     (type == null || type.IsTypeNameNull()) ? "" : type.TypeName, account.AccountID);
                if (isAsset)
                {
                    CurrentAssets += value;
                    PreviousAssets += previousValue;
                }
                else
                {
                    // Summed as absolute values, so a stored -200 or 200 both add 200.
                    CurrentLiability += Math.Abs(value);
                    PreviousLiability += Math.Abs(previousValue);
                }
            }
            table.AcceptChanges();
            IsDirty = false;
        }

        private static double Amount(AccountDefs2.ACCOUNTSRow account, AccountDefs2.PERIODIC_LOGSRow log)
        {
            if (log == null)
                return 0;
            // No log, no record for the pair, or a null Amount each give 0.
            AccountDefs2.LOG_RECORDSRow rec = DataStore.AccountSettings2.LOG_RECORDS.FindByAccountIDPeriodicLogID(account.AccountID, log.PeriodicLogID);
            return (rec == null || rec.IsAmountNull()) ? 0 : rec.Amount;
        }
    }
}
