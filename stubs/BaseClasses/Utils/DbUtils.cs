// Stand-in for the missing runtime library "BaseClasses": the transaction helpers. A transaction covers every
// connection that the work between StartTransaction and EndTransaction opens, for the current request (or thread).
using System;
using System.Collections.Generic;
using BaseClasses.Data;
using Mono.Data.Sqlite;

namespace BaseClasses.Utils
{
    public static class DbUtils
    {
        /// <summary>Starts a transaction, or joins the one already started; EndTransaction closes it at the outermost call.</summary>
        public static void StartTransaction()
        {
            Connections.Scope scope = Connections.Current;
            if (scope == null)
            {
                scope = new Connections.Scope();
                Connections.Current = scope;
            }
            scope.Depth++;
        }

        /// <summary>Makes the work done so far permanent; later work runs in a new transaction.</summary>
        public static void CommitTransaction()
        {
            Finish(true);
        }

        /// <summary>Undoes the work done since the last commit; later work runs in a new transaction.</summary>
        public static void RollBackTransaction()
        {
            Finish(false);
        }

        /// <summary>Ends the outermost transaction: what was not committed is undone and the connections close.</summary>
        public static void EndTransaction()
        {
            Connections.Scope scope = Connections.Current;
            if (scope == null) return;
            if (--scope.Depth > 0) return;
            Connections.Current = null;
            foreach (KeyValuePair<string, SqliteConnection> c in scope.Open)
            {
                try
                {
                    scope.Transactions[c.Key].Rollback();
                }
                finally
                {
                    c.Value.Dispose();
                }
            }
        }

        private static void Finish(bool commit)
        {
            Connections.Scope scope = Connections.Current;
            if (scope == null) return;
            foreach (KeyValuePair<string, SqliteConnection> c in scope.Open)
            {
                SqliteTransaction tx = scope.Transactions[c.Key];
                if (commit) tx.Commit();
                else tx.Rollback();
                scope.Transactions[c.Key] = c.Value.BeginTransaction();
            }
        }

        /// <summary>The records of a list that are stored in the database.</summary>
        public static BaseRecord[] GetCreatedRecords(BaseRecord[] dataSource)
        {
            List<BaseRecord> created = new List<BaseRecord>();
            if (dataSource != null)
                foreach (BaseRecord r in dataSource)
                    if (r != null && r.IsCreated) created.Add(r);
            return created.ToArray();
        }
    }
}
