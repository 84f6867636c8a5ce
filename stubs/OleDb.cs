// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not have.
// It replaces OleDbConnection, OleDbCommand, OleDbDataReader and the parameter collection with
// only the members edinet2csv calls, and hands the SQL on to SQLite through Mono.Data.Sqlite.
// The .mdb file named by Data Source is a SQLite database made from src/edinet.sql.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		internal SqliteConnection m_connection;

		public string ConnectionString { get; set; }

		public void Open()
		{
			string path = "";
			foreach (string part in ConnectionString.Split(';'))
			{
				if (part.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
					path = part.Substring(part.IndexOf('=') + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
			}

			// As Jet does, a database that does not exist is refused rather than created.
			if (!File.Exists(path))
				throw new InvalidOperationException("Could not find file '" + path + "'.");

			m_connection = new SqliteConnection("Data Source=" + path);
			m_connection.Open();
		}

		public void Close()
		{
			if (m_connection != null)
				m_connection.Close();
		}

		public void Dispose()
		{
			if (m_connection != null)
				m_connection.Dispose();
			m_connection = null;
		}
	}

	public class OleDbParameterCollection
	{
		private readonly SqliteCommand m_command;

		internal OleDbParameterCollection(SqliteCommand in_command)
		{
			m_command = in_command;
		}

		// Jet binds "?" by the order the parameters were added, so the name is not passed on.
		public void AddWithValue(string parameterName, object value)
		{
			m_command.Parameters.Add(new SqliteParameter { Value = value });
		}

		public void Clear()
		{
			m_command.Parameters.Clear();
		}
	}

	public class OleDbCommand
	{
		private readonly SqliteCommand m_command = new SqliteCommand();
		private OleDbConnection m_connection;

		public OleDbCommand()
		{
			Parameters = new OleDbParameterCollection(m_command);
		}

		public OleDbParameterCollection Parameters { get; private set; }

		public OleDbConnection Connection
		{
			get { return m_connection; }
			set { m_connection = value; m_command.Connection = value.m_connection; }
		}

		public string CommandText
		{
			get { return m_command.CommandText; }
			set { m_command.CommandText = value; }
		}

		public int ExecuteNonQuery()
		{
			return m_command.ExecuteNonQuery();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(m_command.ExecuteReader());
		}

		public void Dispose()
		{
			m_command.Dispose();
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader m_reader;

		internal OleDbDataReader(SqliteDataReader in_reader)
		{
			m_reader = in_reader;
		}

		public bool Read() { return m_reader.Read(); }
		public int GetOrdinal(string name) { return m_reader.GetOrdinal(name); }
		public string GetString(int i) { return m_reader.GetString(i); }
		public int GetInt32(int i) { return m_reader.GetInt32(i); }
		public bool GetBoolean(int i) { return m_reader.GetBoolean(i); }
		public void Close() { m_reader.Close(); }
		public void Dispose() { m_reader.Dispose(); }
	}
}
