/*
 * Builds XPO data access from one connection string, which comes from the PARTLIST_CONNECTION
 * environment variable or, when that is unset, from a built-in SQL Server string. Connect installs
 * a process-wide default data layer. The other methods return a provider or a data layer for the
 * caller to use and leave global state alone. Every method passes the given AutoCreateOption
 * through, which controls whether the schema may be created.
 */
using System;
using DevExpress.ExpressApp;
using DevExpress.Xpo.DB;

namespace PartExample.Module.BusinessObjects.Partlist {
    public static class ConnectionHelper {
        /// <summary>
        /// Evaluated once when the type initializes, so changing the environment variable later in
        /// the process has no effect.
        /// </summary>
        public static readonly string ConnectionString = Environment.GetEnvironmentVariable("PARTLIST_CONNECTION") ?? @"XpoProvider=MSSqlServer;data source=192.168.202.2;user id=sa;password=<DB_PASSWORD>;initial catalog=Partlist;Persist Security Info=true";
        public static void Connect(AutoCreateOption autoCreateOption) {
            DevExpress.Xpo.XpoDefault.DataLayer = DevExpress.Xpo.XpoDefault.GetDataLayer(ConnectionString, autoCreateOption);
            // Clearing the default session after swapping the data layer leaves no previously set
            // default session in place.
            DevExpress.Xpo.XpoDefault.Session = null;
        }

        public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption) {
            return DevExpress.Xpo.XpoDefault.GetConnectionProvider(ConnectionString, autoCreateOption);
        }

        /// <summary>
        /// The out array lists the objects the caller must dispose when disconnecting.
        /// </summary>
        public static IDataStore GetConnectionProvider(AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect) {
            return DevExpress.Xpo.XpoDefault.GetConnectionProvider(ConnectionString, autoCreateOption, out objectsToDisposeOnDisconnect);
        }

        public static DevExpress.Xpo.IDataLayer GetDataLayer(AutoCreateOption autoCreateOption) {
            return DevExpress.Xpo.XpoDefault.GetDataLayer(ConnectionString, autoCreateOption);
        }
    }
}
