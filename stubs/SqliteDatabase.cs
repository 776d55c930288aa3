// Stand-in for the engine's SQLite wrapper (SqliteDatabase, DataTable, DataRow), handing on to
// Microsoft.Data.Sqlite. It opens StreamingAssets/<name> in the output folder and runs the SQL it
// is given as it is. A row maps each column name to its value: INTEGER as int, TEXT as string,
// REAL as double, NULL as null.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;

public class SqliteDatabase
{
	readonly string connectionString;

	public SqliteDatabase(string dbName)
	{
		connectionString = new SqliteConnectionStringBuilder
		{
			DataSource = Path.Combine(AppContext.BaseDirectory, "StreamingAssets", dbName),
			Mode = SqliteOpenMode.ReadWrite
		}.ToString();
	}

	public DataTable ExecuteQuery(string query)
	{
		DataTable table = new DataTable();
		using (SqliteConnection connection = new SqliteConnection(connectionString))
		{
			connection.Open();
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = query;
			using (SqliteDataReader reader = command.ExecuteReader())
			{
				while (reader.Read())
				{
					DataRow row = new DataRow();
					for (int i = 0; i < reader.FieldCount; i++)
					{
						object value = reader.GetValue(i);
						row[reader.GetName(i)] = value is long l ? unchecked((int)l) : value is DBNull ? null : value;
					}
					table.Rows.Add(row);
				}
			}
		}
		return table;
	}
}

public class DataTable
{
	public List<DataRow> Rows = new List<DataRow>();

	public DataRow this[int index] { get { return Rows[index]; } }
}

public class DataRow : Dictionary<string, object> { }
