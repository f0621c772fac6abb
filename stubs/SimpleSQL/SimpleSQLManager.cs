// Stand-in for the SimpleSQL package (not its code): the manager component hands queries on to
// sqlite-net-pcl, on a working database file made from the game's SQL script where it is missing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using SQLite;
using UnityEngine;

namespace SimpleSQL
{
	[AttributeUsage (AttributeTargets.Property)]
	public class PrimaryKeyAttribute : Attribute { }

	public class SimpleSQLManager : MonoBehaviour
	{
		/// <summary>The working database; made from sqlFile where it is missing.</summary>
		public string databaseFile = Path.Combine (AppContext.BaseDirectory, "game.db");
		public string sqlFile = Path.Combine (AppContext.BaseDirectory, "game.sql");
		SQLiteConnection connection;

		SQLiteConnection Connection {
			get {
				if (connection != null) return connection;
				bool missing = !File.Exists (databaseFile);
				connection = new SQLiteConnection (databaseFile);
				if (missing && SQLitePCL.raw.sqlite3_exec (connection.Handle, File.ReadAllText (sqlFile)) != SQLitePCL.raw.SQLITE_OK)
					throw SQLiteException.New (SQLite3.Result.Error, SQLitePCL.raw.sqlite3_errmsg (connection.Handle).utf8_to_string ());
				return connection;
			}
		}

		public List<T> Query<T> (string sql, params object[] args) where T : new () => Connection.Query<T> (sql, args);

		public int Execute (string sql, params object[] args) => Connection.Execute (sql, args);

		/// <summary>Inserts a row into the table named as the object's class; the primary key is left to the database.</summary>
		public int Insert (object obj)
		{
			PropertyInfo[] columns = obj.GetType ().GetProperties ().Where (p => p.CanWrite && p.GetCustomAttribute<PrimaryKeyAttribute> () == null).ToArray ();
			string sql = "INSERT INTO \"" + obj.GetType ().Name + "\" (" + string.Join (", ", columns.Select (p => "\"" + p.Name + "\""))
				+ ") VALUES (" + string.Join (", ", columns.Select (p => "?")) + ")";
			return Connection.Execute (sql, columns.Select (p => p.GetValue (obj)).ToArray ());
		}

		protected virtual void OnDestroy () => connection?.Close ();
	}
}
