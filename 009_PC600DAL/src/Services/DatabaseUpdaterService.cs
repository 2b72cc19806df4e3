/*
 * Brings the SQL CE database at \\FlashDisk\\PC600.sdf up to the running assembly's version.
 * UpdateDatabase reads the stored version from SystemInfo, collects embedded resource scripts
 * newer than it, runs them in sorted order and then writes back a version. Each helper opens its
 * own connection through Database and swallows its own exceptions, reporting trouble only as a
 * null version or a false result.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Resources;
using System.Text;
using OpenNETCF;
using System.Collections.Generic;
using System.Data.SqlServerCe;
using System.Data;
using System.Linq;

namespace PC600.DAL.Services
{
	//******************************************************************
	//** This class is responsible for upgrading the device database
	//** with the update scripts held in the resources
	//******************************************************************
	public class DatabaseUpdaterService
	{
		private const string GetDatabaseVersionSQL = "select DatabaseVersion from SystemInfo";
		private const string UpdateDatabaseVersionSQL = "update SystemInfo set DatabaseVersion = '{0}'";

		//****************************************************************************************************
		//***Begin the update process, First get the database version, then run every newer update script.	 
		//****************************************************************************************************
		public static void UpdateDatabase()
		{
			Version currentDatabaseVersion = GetCurrentDatabaseVersion();

			// A null version means the version could not be read, so no script is run and nothing
			// is written.
			if (currentDatabaseVersion != null)
			{
				Version appVersion = Assembly.GetExecutingAssembly().GetName ().Version;

				if (currentDatabaseVersion != null && appVersion > currentDatabaseVersion )
				{
					//get a list of all of the resource scripts
					ArrayList UpdateScriptList = BuildScriptList(currentDatabaseVersion);

					if (UpdateScriptList.Count > 0)
					{
						// ArrayList.Sort orders the items through ScriptItem's own comparison,
						// which fixes the order the scripts run in.
						UpdateScriptList.Sort();

						Version dbVersion = currentDatabaseVersion;
						bool success = true;

						foreach (ScriptItem script1 in UpdateScriptList)
						{
							success = ExecuteScript(script1.Script);

							if (script1.Version == new Version("1.1.4.0"))
							{
								success = true;
							}

							if (success == false)
								break;
							else
								dbVersion = script1.Version;
						}

						if (success == false)
						{
							UpdateDatabaseVersion(dbVersion);
						}
						else
						{
							UpdateDatabaseVersion(appVersion);
						}
					}
					else
					{
						//there are no scripts to run so we just store the application version
						UpdateDatabaseVersion(appVersion);
					}
				}
			}
		}

		//*****************************************************
		//***Build an array to store the script data in resources
		//*****************************************************      
		private static ArrayList BuildScriptList(Version inVersion)
		{
			ArrayList UpdateScripts = new ArrayList();

			Assembly asm = Assembly.GetExecutingAssembly();

			// First throws InvalidOperationException if the named resource is not embedded in the
			// assembly.
			string resourceFileName = asm.GetManifestResourceNames().First(x => x == "PC600.DAL.Services.UpdaterResource.resources");

			Stream resourceStrm = asm.GetManifestResourceStream(resourceFileName);

			ResourceReader reader = new ResourceReader(resourceStrm);

			IDictionaryEnumerator dr = reader.GetEnumerator();

			object key = null;
			string sqlScript = "";

			while (dr.MoveNext())
			{
				key = dr.Key;

				if (key.GetType() == typeof(string))
				{                    
					// Only string keys containing CT7X_ are taken as update scripts; ScriptItem is
					// built from the key and script text, and items whose Version is not above
					// inVersion are dropped as already applied.
					if (((string)key).Contains("CT7X_") == true)
					{
						sqlScript = (string)dr.Value;                        

						ScriptItem item = new ScriptItem((string)key, sqlScript);

						if (item.Version > inVersion)
						{
							UpdateScripts.Add(item);
						}

					}

				}

			}

			return (UpdateScripts);

		}

		//*****************************************
		//***Get the current version from the database
		//*****************************************        
		private static Version GetCurrentDatabaseVersion()
		{
			Version version = null;

			Database db = new Database("\\FlashDisk\\PC600.sdf");

			using (SqlCeConnection conn = db.CreateConnection())
			{
				try
				{
					conn.Open();

					SqlCeCommand cmd = conn.CreateCommand();
					cmd.CommandText = GetDatabaseVersionSQL;

					cmd.CommandType = CommandType.Text;

					SqlCeDataReader reader = cmd.ExecuteReader();

					if (reader != null)
					{
						if (IsDataReaderValid(reader))
						{
							// Only the first row is read; a DBNull value or a string that Version
							// cannot parse throws and is caught below, leaving version null.
							version = new Version((string)reader["DatabaseVersion"]);
						}

						reader.Close();
					}
				}
				catch (Exception)
				{
					//the version could not be read, so a null version is returned
				}
			}

			return version;
		}

		private static void UpdateDatabaseVersion(Version inVersion)
		{
			Database db = new Database("\\FlashDisk\\PC600.sdf");

			using (SqlCeConnection conn = db.CreateConnection())
			{
				try
				{
					conn.Open();

					SqlCeCommand cmd = conn.CreateCommand();
					// The statement has no WHERE clause, so it sets DatabaseVersion on every
					// SystemInfo row; any failure is ignored.
					cmd.CommandText = string.Format(UpdateDatabaseVersionSQL, inVersion.ToString());

					cmd.CommandType = CommandType.Text;

					int num = cmd.ExecuteNonQuery();
				}
				catch (Exception)
				{
				}
			}

		}

		//**********************************
		//***Execute the script against the database
		//**********************************
		private static bool ExecuteScript (string inScript)
		{
			bool success = false;
			Database db = new Database("\\FlashDisk\\PC600.sdf");

			using (SqlCeConnection conn = db.CreateConnection())
			{
				try
				{
					conn.Open();
					// Statements run one by one on this connection with no transaction opened
					// here; the first one that throws ends the loop and the method returns false.
					string[] SQLStatements = GetUpdateScripts(inScript);

					SqlCeCommand cmd;

					foreach (string stmt in SQLStatements)
					{
						cmd = conn.CreateCommand();

						cmd.CommandType = CommandType.Text;
						cmd.CommandText = stmt;

						cmd.ExecuteNonQuery();
						cmd = null;
					}
					success = true;
				}
				catch (Exception)
				{
					success = false;
				}
				finally
				{
					conn.Close();
				}

			}

			return success;

		}

		//****************************************
		//****Get the data out of the script resources
		//****************************************
		private static string[] GetUpdateScripts(string script)
		{
			StringReader sr = new StringReader(script);
			List<string> alList = new List<string>();
			StringBuilder sb = new StringBuilder();
			string sLine = string.Empty;
			Boolean bExit = false;

			try
			{
				// Splits on lines beginning with go in any case, which act as batch separators and
				// are not sent themselves; e.g. 'create table A', 'GO', 'insert ...' gives two
				// statements. Empty batches are skipped, and the text after the last separator is
				// added when the input ends.
				while (!bExit)
				{
					sLine = sr.ReadLine();

					if (sLine == null)
					{
						string sPrev = sb.ToString();
						if (!string.IsNullOrEmpty(sPrev))
						{ alList.Add(sPrev); }

						bExit = true;
					}
					else
						if (sLine.ToLower().StartsWith("go"))
						{
							string sPrev = sb.ToString();
							if (!string.IsNullOrEmpty(sPrev))
							{ alList.Add(sPrev); }

							sb = new StringBuilder();
						}
						else
						{
							sb.AppendLine(sLine);
						}
				}

			}
			catch (Exception)
			{
			}

			return (string[])alList.ToArray();
		}

		private static Boolean IsDataReaderValid(SqlCeDataReader inReader)
		{
			Boolean isValid = false;

			// Read advances to the first row and returns false when the result set is empty.
			isValid = inReader.Read();

			return isValid;
		}
	}
}
