// Stand-in for the SubSonic data-access library: the data provider over MariaDB/MySQL through the
// MySqlConnector package. Only what the Rotor code calls, written from its callers.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using MySqlConnector;
using SubSonic.Schema;

namespace SubSonic.DataProviders;

public interface IDataProvider {
    string ConnectionString { get; }
    DatabaseSchema Schema { get; }
    ITable FindTable(string name);
    DbConnection CreateConnection();
}

/// <summary>
/// One provider per connection string, so the tables registered in its schema are shared by every
/// user of that connection string.
/// </summary>
public static class ProviderFactory {
    static readonly ConcurrentDictionary<string, IDataProvider> providers = new ConcurrentDictionary<string, IDataProvider>();

    public static IDataProvider GetProvider(string connectionString, string providerName) {
        if (providerName != "MySql.Data.MySqlClient" && providerName != "MySqlConnector")
            throw new NotSupportedException("Provider " + providerName + " is not supported");
        return providers.GetOrAdd(connectionString, cs => new MySqlDataProvider(cs));
    }

    public static IDataProvider GetProvider(string connectionStringName) {
        var entry = ConfigurationManager.ConnectionStrings[connectionStringName]
                    ?? throw new ArgumentException("Connection string '" + connectionStringName + "' does not exist");
        return GetProvider(entry.ConnectionString, entry.ProviderName);
    }
}

public class MySqlDataProvider : IDataProvider {
    public MySqlDataProvider(string connectionString) {
        ConnectionString = connectionString;
    }

    public string ConnectionString { get; }
    public DatabaseSchema Schema { get; } = new DatabaseSchema();

    /// <summary>Matches the table name or the entity class name, ignoring case.</summary>
    public ITable FindTable(string name) {
        lock (Schema.Tables)
            return Schema.Tables.FirstOrDefault(t => string.Equals(t.Name, name, StringComparison.OrdinalIgnoreCase))
                   ?? Schema.Tables.FirstOrDefault(t => string.Equals(t.ClassName, name, StringComparison.OrdinalIgnoreCase));
    }

    public DbConnection CreateConnection() => new MySqlConnection(ConnectionString);
}

/// <summary>Runs SQL with positional parameters @p0, @p1, ...</summary>
internal static class Sql {
    internal static DbCommand Command(DbConnection conn, string sql, IList<object> args) {
        var cmd = conn.CreateCommand();
        cmd.CommandText = sql;
        for (int i = 0; args != null && i < args.Count; i++) {
            var p = cmd.CreateParameter();
            p.ParameterName = "@p" + i;
            p.Value = args[i] ?? DBNull.Value;
            cmd.Parameters.Add(p);
        }
        return cmd;
    }

    internal static int NonQuery(IDataProvider provider, string sql, IList<object> args) {
        using var conn = provider.CreateConnection();
        conn.Open();
        using var cmd = Command(conn, sql, args);
        return cmd.ExecuteNonQuery();
    }

    internal static object Scalar(IDataProvider provider, string sql, IList<object> args) {
        using var conn = provider.CreateConnection();
        conn.Open();
        using var cmd = Command(conn, sql, args);
        return cmd.ExecuteScalar();
    }

    /// <summary>The connection closes with the reader.</summary>
    internal static DbDataReader Reader(IDataProvider provider, string sql, IList<object> args) {
        var conn = provider.CreateConnection();
        try {
            conn.Open();
            return Command(conn, sql, args).ExecuteReader(CommandBehavior.CloseConnection);
        } catch {
            conn.Dispose();
            throw;
        }
    }
}
