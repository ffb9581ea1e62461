// Stand-in for Castle ActiveRecord and NHibernate 1.x's criteria, which no registry serves:
// what the models call, as SQL over SQLite with the "db" connection string.
using System;
using System.Collections;
using System.Configuration;
using System.Linq;
using System.Reflection;
using Mono.Data.Sqlite;

namespace Castle.ActiveRecord
{
    public class ActiveRecordAttribute : Attribute { public string Table; public ActiveRecordAttribute(string table) { Table = table; } }

    public class PropertyAttribute : Attribute { public string Column; }

    public class PrimaryKeyAttribute : PropertyAttribute { }

    public class BelongsToAttribute : PropertyAttribute { public BelongsToAttribute(string column) { Column = column; } }

    public class ActiveRecordBase
    {
        protected static Array FindAll(Type type) => Select(type, "", null);

        /// <summary>
        /// The criteria argument is ignored in this stub, so every row comes back, only sorted.
        /// ActiveRecord filters the rows by those criteria.
        /// </summary>
        protected static Array FindAll(Type type, NHibernate.Expression.Order[] orders, NHibernate.Expression.ICriterion[] criteria) =>
            Select(type, " order by " + string.Join(",", orders.Select(o => Column(type.GetProperty(o.Property)))), null);

        protected static object FindByPrimaryKey(Type type, object id)
        {
            var key = type.GetProperties().First(p => p.IsDefined(typeof(PrimaryKeyAttribute)));
            var found = Select(type, " where " + Column(key) + " = @id", id);
            if (found.Length == 0)
                throw new Exception("No " + type.Name + " with id " + id);
            return found.GetValue(0);
        }

        static string Column(PropertyInfo p) => p.GetCustomAttribute<PropertyAttribute>().Column;

        static Array Select(Type type, string clause, object id)
        {
            var rows = new ArrayList();
            using (var db = new SqliteConnection(ConfigurationManager.ConnectionStrings["db"].ConnectionString))
            {
                db.Open();
                var command = new SqliteCommand("select * from " + type.GetCustomAttribute<ActiveRecordAttribute>().Table + clause, db);
                command.Parameters.AddWithValue("@id", id);
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    object row = Activator.CreateInstance(type);
                    foreach (var p in type.GetProperties().Where(p => p.IsDefined(typeof(PropertyAttribute))))
                    {
                        object value = reader[Column(p)];
                        if (!(value is DBNull))
                            p.SetValue(row, p.IsDefined(typeof(BelongsToAttribute)) ? FindByPrimaryKey(p.PropertyType, value) : Convert.ChangeType(value, p.PropertyType));
                    }
                    rows.Add(row);
                }
            }
            return rows.ToArray(type);
        }
    }
}

namespace NHibernate.Expression
{
    public interface ICriterion { }

    public class Order
    {
        public string Property;
        /// <summary>
        /// This stub's Order keeps no direction, so the query gets SQLite's default ascending sort.
        /// NHibernate's Order also records ascending or descending.
        /// </summary>
        public static Order Asc(string property) => new Order { Property = property };
    }
}
