// Replacement for the Jet OLE DB provider (Mono's System.Data.OleDb is not implemented and no
// Jet engine exists here). Compiled into the program, so these types win over System.Data's
// (warning CS0436); the SQL work is handed to Mono.Data.Sqlite. Only the members MainForm uses.
// Parameters bind by position; a stored procedure runs the saved query of that name kept in the
// database file's SavedQueries table, as Jet keeps its queries inside the .mdb.
using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public enum OleDbType
	{
		Integer = 3,
		VarChar = 200
	}

	public class OleDbConnection
	{
		public string ConnectionString;
		internal SqliteConnection Sqlite;

		/// <summary>Opens the file named by Data Source; the password key is not used.</summary>
		public void Open()
		{
			DbConnectionStringBuilder jet = new DbConnectionStringBuilder();
			jet.ConnectionString = ConnectionString;
			SqliteConnectionStringBuilder sqlite = new SqliteConnectionStringBuilder();
			sqlite.DataSource = (string)jet["Data Source"];
			sqlite.FailIfMissing = true;
			Sqlite = new SqliteConnection(sqlite.ConnectionString);
			Sqlite.Open();
		}

		public void Close()
		{
			if (Sqlite != null)
				Sqlite.Dispose();
			Sqlite = null;
		}
	}

	public class OleDbParameter
	{
		public string ParameterName;
		public object Value;

		public OleDbParameter(string name, OleDbType type)
		{
			ParameterName = name;
		}

		public OleDbParameter(string name, OleDbType type, int size) : this(name, type)
		{
		}
	}

	public class OleDbParameterCollection
	{
		private readonly ArrayList list = new ArrayList();

		public OleDbParameter Add(OleDbParameter param)
		{
			list.Add(param);
			return param;
		}

		public OleDbParameter this[string name]
		{
			get
			{
				foreach (OleDbParameter param in list)
					if (param.ParameterName == name)
						return param;
				throw new IndexOutOfRangeException("Нет параметра " + name);
			}
		}

		public void Clear()
		{
			list.Clear();
		}

		internal IEnumerable Items
		{
			get { return list; }
		}
	}

	public class OleDbCommand
	{
		public CommandType CommandType = CommandType.Text;
		public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();
		private readonly string text;
		private readonly OleDbConnection connection;

		public OleDbCommand(string text, OleDbConnection connection)
		{
			this.text = text;
			this.connection = connection;
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(Prepare().ExecuteReader());
		}

		/// <summary>Jet answers its Integer columns and @@IDENTITY as Int32.</summary>
		public object ExecuteScalar()
		{
			object value = Prepare().ExecuteScalar();
			return value is long ? (object)Convert.ToInt32(value) : value;
		}

		public int ExecuteNonQuery()
		{
			return Prepare().ExecuteNonQuery();
		}

		private SqliteCommand Prepare()
		{
			SqliteCommand command = connection.Sqlite.CreateCommand();
			string sql = text == "SELECT @@IDENTITY" ? "SELECT last_insert_rowid()" : text;
			if (CommandType == CommandType.StoredProcedure)
			{
				command.CommandText = "SELECT SqlText FROM SavedQueries WHERE Name = @name";
				command.Parameters.AddWithValue("@name", text);
				sql = command.ExecuteScalar() as string;
				if (sql == null)
					throw new InvalidOperationException("Нет сохранённого запроса " + text);
				command.Parameters.Clear();
			}
			command.CommandText = sql;
			foreach (OleDbParameter param in Parameters.Items)
				command.Parameters.Add(new SqliteParameter(DbType.Object, param.Value));
			return command;
		}
	}

	public class OleDbDataReader
	{
		private readonly SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public int GetInt32(int i)
		{
			return reader.GetInt32(i);
		}

		public string GetString(int i)
		{
			return reader.GetString(i);
		}

		public object GetValue(int i)
		{
			return reader.GetValue(i);
		}

		public void Close()
		{
			reader.Close();
		}
	}
}
