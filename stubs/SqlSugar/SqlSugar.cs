/*
 * Stand-in for the SqlSugar ORM package, which no registry here serves. It keeps the package's
 * namespace, type and member names for exactly what this solution calls, and does the work on
 * MariaDB/MySQL through MySqlConnector: a table is named as its class, a column as its property,
 * values always go as parameters, identity columns are left to the database on insert, and an
 * entity is updated by its primary key. A query reads the whole table and applies its predicate and
 * projection in memory; a predicate that meets a null (NullReferenceException, or a null nullable
 * read as a value) counts as false for that row, as a comparison with NULL does in SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using MySqlConnector;

namespace SqlSugar
{
    public enum DbType
    {
        MySql
    }

    public class ConnectionConfig
    {
        public string ConnectionString { get; set; }
        public DbType DbType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class SugarColumn : Attribute
    {
        public bool IsPrimaryKey { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsIgnore { get; set; }
    }

    public interface ISugarQueryable<T>
    {
        ISugarQueryable<T> Where(Expression<Func<T, bool>> expression);
        ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression);
        List<T> ToList();
        T First();
        T First(Expression<Func<T, bool>> expression);
    }

    public interface IInsertable<T>
    {
        int ExecuteCommand();
    }

    public interface IUpdateable<T>
    {
        IUpdateable<T> SetColumns(Expression<Func<T, T>> columns);
        IUpdateable<T> Where(Expression<Func<T, bool>> expression);
        int ExecuteCommand();
    }

    public class SqlSugarClient : IDisposable
    {
        private readonly ConnectionConfig config;

        public SqlSugarClient(ConnectionConfig config)
        {
            this.config = config;
        }

        public ISugarQueryable<T> Queryable<T>() where T : class, new()
        {
            return new SugarQueryable<T>(() => ReadTable<T>());
        }

        public IInsertable<T> Insertable<T>(T insertObj) where T : class, new()
        {
            return Insertable(new List<T> { insertObj });
        }

        public IInsertable<T> Insertable<T>(List<T> insertObjs) where T : class, new()
        {
            return new SugarInsertable<T>(this, insertObjs);
        }

        public IUpdateable<T> Updateable<T>(T updateObj) where T : class, new()
        {
            return Updateable(new List<T> { updateObj });
        }

        public IUpdateable<T> Updateable<T>(List<T> updateObjs) where T : class, new()
        {
            return new SugarUpdateable<T>(this, updateObjs);
        }

        public IUpdateable<T> Updateable<T>() where T : class, new()
        {
            return new SugarUpdateable<T>(this, null);
        }

        /// <summary>
        /// This is empty because each query and command here opens and closes its own connection,
        /// whereas in SqlSugar Dispose closes the client's connection.
        /// </summary>
        public void Dispose()
        {
        }

        internal static List<PropertyInfo> Columns(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetCustomAttribute<SugarColumn>()?.IsIgnore != true)
                .ToList();
        }

        internal static PropertyInfo PrimaryKey(Type type)
        {
            return Columns(type).FirstOrDefault(p => p.GetCustomAttribute<SugarColumn>()?.IsPrimaryKey == true)
                ?? throw new InvalidOperationException(type.Name + " has no primary key");
        }

        private List<T> ReadTable<T>() where T : class, new()
        {
            var columns = Columns(typeof(T)).ToDictionary(p => p.Name, StringComparer.OrdinalIgnoreCase);
            var rows = new List<T>();
            using (var connection = new MySqlConnection(config.ConnectionString))
            {
                connection.Open();
                using (var command = new MySqlCommand("SELECT * FROM `" + typeof(T).Name + "`", connection))
                using (var reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        var row = new T();
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (!reader.IsDBNull(i) && columns.TryGetValue(reader.GetName(i), out PropertyInfo property))
                            {
                                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                                property.SetValue(row, Convert.ChangeType(reader.GetValue(i), type));
                            }
                        }
                        rows.Add(row);
                    }
                }
            }
            return rows;
        }

        /// <summary>Runs one statement per parameter set in one connection; returns the rows affected.</summary>
        internal int Execute(string sql, IEnumerable<Dictionary<string, object>> parameterSets)
        {
            int affected = 0;
            using (var connection = new MySqlConnection(config.ConnectionString))
            {
                connection.Open();
                // Each parameter set runs as its own statement, with no transaction, so a failure
                // part-way leaves the earlier rows written; SqlSugar instead sends an inserted
                // list as one multi-row INSERT.
                foreach (var parameters in parameterSets)
                {
                    using (var command = new MySqlCommand(sql, connection))
                    {
                        foreach (var parameter in parameters)
                        {
                            command.Parameters.AddWithValue("@" + parameter.Key, parameter.Value ?? DBNull.Value);
                        }
                        affected += command.ExecuteNonQuery();
                    }
                }
            }
            return affected;
        }
    }

    internal class SugarQueryable<T> : ISugarQueryable<T>
    {
        private readonly Func<IEnumerable<T>> source;

        public SugarQueryable(Func<IEnumerable<T>> source)
        {
            this.source = source;
        }

        public ISugarQueryable<T> Where(Expression<Func<T, bool>> expression)
        {
            Func<T, bool> predicate = expression.Compile();
            return new SugarQueryable<T>(() => source().Where(row => Matches(predicate, row)));
        }

        public ISugarQueryable<TResult> Select<TResult>(Expression<Func<T, TResult>> expression)
        {
            Func<T, TResult> selector = expression.Compile();
            return new SugarQueryable<TResult>(() => source().Select(selector));
        }

        public List<T> ToList()
        {
            return source().ToList();
        }

        public T First()
        {
            return source().FirstOrDefault();
        }

        public T First(Expression<Func<T, bool>> expression)
        {
            return Where(expression).First();
        }

        private static bool Matches(Func<T, bool> predicate, T row)
        {
            try
            {
                return predicate(row);
            }
            catch (NullReferenceException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }
    }

    internal class SugarInsertable<T> : IInsertable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private readonly List<T> rows;

        public SugarInsertable(SqlSugarClient client, List<T> rows)
        {
            this.client = client;
            this.rows = rows;
        }

        public int ExecuteCommand()
        {
            var columns = SqlSugarClient.Columns(typeof(T)).Where(p => p.GetCustomAttribute<SugarColumn>()?.IsIdentity != true).ToList();
            string sql = "INSERT INTO `" + typeof(T).Name + "` (" + string.Join(",", columns.Select(c => "`" + c.Name + "`"))
                + ") VALUES (" + string.Join(",", columns.Select(c => "@" + c.Name)) + ")";
            return client.Execute(sql, rows.Select(row => columns.ToDictionary(c => c.Name, c => c.GetValue(row))));
        }
    }

    internal class SugarUpdateable<T> : IUpdateable<T> where T : class, new()
    {
        private readonly SqlSugarClient client;
        private readonly List<T> rows;
        private LambdaExpression setColumns;
        private Expression<Func<T, bool>> where;

        public SugarUpdateable(SqlSugarClient client, List<T> rows)
        {
            this.client = client;
            this.rows = rows;
        }

        public IUpdateable<T> SetColumns(Expression<Func<T, T>> columns)
        {
            setColumns = columns;
            return this;
        }

        public IUpdateable<T> Where(Expression<Func<T, bool>> expression)
        {
            where = expression;
            return this;
        }

        public int ExecuteCommand()
        {
            PropertyInfo key = SqlSugarClient.PrimaryKey(typeof(T));
            // With no entity list, the rows matching the Where predicate are read in full and each
            // one is updated by its primary key, rather than through the single UPDATE with a
            // translated WHERE clause that SqlSugar issues; without a Where, every row in the
            // table is targeted.
            List<T> targets = rows ?? client.Queryable<T>().Where(where ?? (row => true)).ToList();
            if (setColumns == null)
            {
                var columns = SqlSugarClient.Columns(typeof(T));
                return client.Execute(UpdateSql(columns.Where(p => p != key).Select(c => c.Name), key),
                    targets.Select(row => columns.ToDictionary(c => c.Name, c => c.GetValue(row))));
            }
            // it => new T { A = ..., B = ... }: each assigned value is worked out for the row it updates.
            var bindings = ((MemberInitExpression)setColumns.Body).Bindings.Cast<MemberAssignment>()
                .Select(b => new { b.Member.Name, Value = Expression.Lambda(b.Expression, setColumns.Parameters).Compile() })
                .ToList();
            // Each assignment is computed in C# from the row as it was read and sent as a
            // parameter, where SqlSugar translates it into SQL.
            return client.Execute(UpdateSql(bindings.Select(b => b.Name), key), targets.Select(row =>
            {
                var parameters = bindings.ToDictionary(b => b.Name, b => b.Value.DynamicInvoke(row));
                parameters[key.Name] = key.GetValue(row);
                return parameters;
            }));
        }

        private static string UpdateSql(IEnumerable<string> columns, PropertyInfo key)
        {
            return "UPDATE `" + typeof(T).Name + "` SET " + string.Join(",", columns.Select(c => "`" + c + "`=@" + c))
                + " WHERE `" + key.Name + "`=@" + key.Name;
        }
    }
}
