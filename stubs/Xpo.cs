// Stand-in for DevExpress XPO over PostgreSQL through Npgsql, with only the members PartExample calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo.DB;
using Npgsql;

namespace DevExpress.Xpo.DB {
    public enum AutoCreateOption { DatabaseAndSchema, SchemaOnly, None }
    public interface IDataStore {
        NpgsqlConnection Connection { get; }
        AutoCreateOption AutoCreateOption { get; }
    }
    public record PostgreSqlConnectionProvider(NpgsqlConnection Connection, AutoCreateOption AutoCreateOption) : IDataStore;
}
namespace DevExpress.Xpo {
    public interface IDataLayer {
        IDataStore ConnectionProvider { get; }
    }
    public record SimpleDataLayer(IDataStore ConnectionProvider) : IDataLayer;
    public static class XpoDefault {
        const string Provider = "XpoProvider=Postgres;";
        public static IDataLayer DataLayer { get; set; }
        public static Session Session { get; set; }
        public static IDataLayer GetDataLayer(string connectionString, AutoCreateOption autoCreateOption) {
            return new SimpleDataLayer(GetConnectionProvider(connectionString, autoCreateOption));
        }
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption) {
            return GetConnectionProvider(connectionString, autoCreateOption, out _);
        }
        public static IDataStore GetConnectionProvider(string connectionString, AutoCreateOption autoCreateOption, out IDisposable[] objectsToDisposeOnDisconnect) {
            // Only a connection string that starts with exactly this Postgres prefix is accepted,
            // and anything else throws with its first segment, whereas XPO picks among many
            // providers by the XpoProvider key.
            if(!connectionString.StartsWith(Provider)) {
                throw new NotSupportedException(connectionString.Split(';')[0]);
            }
            NpgsqlConnection connection = new NpgsqlConnection(connectionString.Substring(Provider.Length));
            connection.Open();
            objectsToDisposeOnDisconnect = new IDisposable[] { connection };
            return new PostgreSqlConnectionProvider(connection, autoCreateOption);
        }
    }
    public class Session {
        readonly IDataStore store = XpoDefault.DataLayer.ConnectionProvider;
        public void UpdateSchema(Type type) {
            if(store.AutoCreateOption == AutoCreateOption.None) {
                return;
            }
            string columns = string.Concat(Persistent(type).Select(p => $", \"{p.Name}\" " + (p.PropertyType == typeof(int) ? "integer" : p.GetCustomAttribute<SizeAttribute>()?.Size == -1 ? "text" : "varchar(100)")));
            string links = string.Concat(type.GetProperties().Where(p => p.IsDefined(typeof(AssociationAttribute))).GroupBy(p => p.GetCustomAttribute<AssociationAttribute>().Name).Where(g => g.Count() == 2)
                .Select(g => $"CREATE TABLE IF NOT EXISTS \"{g.Key}\" (" + string.Join(", ", g.Select(p => $"\"{p.Name}\" integer")) + ");"));
            new NpgsqlCommand($"CREATE TABLE IF NOT EXISTS \"{type.Name}\" (\"OID\" serial primary key{columns});{links}", store.Connection).ExecuteNonQuery();
        }
        internal List<T> Load<T>(string join) where T : XPObject {
            List<T> objects = new List<T>();
            using NpgsqlDataReader reader = new NpgsqlCommand($"SELECT t.* FROM \"{typeof(T).Name}\" t {join} ORDER BY t.\"OID\"", store.Connection).ExecuteReader();
            while(reader.Read()) {
                T obj = (T)Activator.CreateInstance(typeof(T), this);
                obj.Oid = (int)reader["OID"];
                foreach(PropertyInfo property in Persistent(typeof(T))) {
                    property.SetValue(obj, reader[property.Name] is DBNull ? null : reader[property.Name]);
                }
                objects.Add(obj);
            }
            return objects;
        }
        static IEnumerable<PropertyInfo> Persistent(Type type) {
            return type.GetProperties().Where(p => p.GetSetMethod() != null);
        }
    }
    public class XPCollection<T> : List<T> where T : XPObject {
        public XPCollection(Session session) : this(session, "") { }
        internal XPCollection(Session session, string join) : base(session.Load<T>(join)) { }
    }
    public class XPObject(Session session) {
        public int Oid { get; internal set; }
        public virtual void AfterConstruction() { }
        /// <summary>
        /// Only the field is assigned here, unlike XPO, where SetPropertyValue also marks the
        /// object as changed and raises change notifications.
        /// </summary>
        protected void SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue) {
            propertyValueHolder = newValue;
        }
        protected XPCollection<T> GetCollection<T>(string propertyName) where T : XPObject {
            string association = GetType().GetProperty(propertyName).GetCustomAttribute<AssociationAttribute>().Name;
            string other = typeof(T).GetProperties().First(p => p.Name != propertyName && p.GetCustomAttribute<AssociationAttribute>()?.Name == association).Name;
            return new XPCollection<T>(session, $"JOIN \"{association}\" l ON l.\"{other}\" = t.\"OID\" WHERE l.\"{propertyName}\" = {Oid}");
        }
    }
    public class AssociationAttribute(string name) : Attribute {
        public string Name { get; } = name;
    }
    public class SizeAttribute(int size) : Attribute {
        public int Size { get; } = size;
    }
}
