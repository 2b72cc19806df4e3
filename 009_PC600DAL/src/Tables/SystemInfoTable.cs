/*
 * Describes the schema of the SystemInfo settings table for SQL CE and builds its parameterized
 * update command. The column list from GetColumnInfo drives GetUpdateCommand, so a column added
 * there joins the SET clause and the parameter collection automatically. The key column
 * DatabaseVersion is exposed separately through KeyField and is never part of the update.
 */
using System.Data;

using System.Text;
using System.Data.Common;
using System.Data.SqlServerCe;

using OpenNETCF.IoC;

using System;
using PC600.Infrastructure;
using PC600.Infrastructure.Services;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.DAL.Tables
{
	internal class SystemInfoTable : Table
	{
		public override string Name
		{
			get { return "SystemInfo"; }
		}

		/// <summary>
		/// The key is DatabaseVersion as NVarChar(50); a new ColumnInfo is built on every read.
		/// </summary>
		public override ColumnInfo KeyField
		{
			get
			{
				var d = new ColumnInfo
				{
					Name = "DatabaseVersion",
					DataType = SqlDbType.NVarChar,
					Size = 50
				};
				return d;
			}
		}

		/// <summary>
		/// Returns 40 columns in a fixed order, and that order sets the order of the SET
		/// assignments and of the command's parameters. Only NVarChar columns carry a Size (50),
		/// which GetUpdateCommand uses to size their parameters. Int, Bit and DateTime columns
		/// leave Size unset.
		/// </summary>
		protected internal override ColumnInfo[] GetColumnInfo()
		{
			var admin = new ColumnInfo
			{
				Name = "AdminPassword",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var amt = new ColumnInfo
			{
				Name = "AmountDecimals",
				DataType = SqlDbType.Int
			};
			var scrlr = new ColumnInfo
			{
				Name = "AutoScrollInterval",
				DataType = SqlDbType.Int
			};
			var cloc = new ColumnInfo
			{
				Name = "Clock24Hour",
				DataType = SqlDbType.Bit
			};
			var comm = new ColumnInfo
			{
				Name = "CommunicationMode",
				DataType = SqlDbType.Int
			};
			var home = new ColumnInfo
			{
				Name = "DefaultHomeScreen",
				DataType = SqlDbType.Int
			};
			var dflt = new ColumnInfo
			{
				Name = "DefaultScreenTimeout",
				DataType = SqlDbType.Int
			};
			var serial = new ColumnInfo
			{
				Name = "DeviceSerialNumber",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var dhcp = new ColumnInfo
			{
				Name = "DHCPEnabled",
				DataType = SqlDbType.Bit
			};
			var dbl = new ColumnInfo
			{
				Name = "DoublePunchRestrictionTime",
				DataType = SqlDbType.Int
			};
			var dst = new ColumnInfo
			{
				Name = "DSTMode",
				DataType = SqlDbType.Bit
			};
			var esc = new ColumnInfo
			{
				Name = "ElevatedUserScreenTimeout",
				DataType = SqlDbType.Int
			};
			var fpThresh = new ColumnInfo
			{
				Name = "FingerprintValidationThreshold",
				DataType = SqlDbType.Int
			};
			var gw = new ColumnInfo
			{
				Name = "Gateway",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var env = new ColumnInfo
			{
				Name = "GlobalEnvironmentID",
				DataType = SqlDbType.Int
			};
			var dataCheckInterval = new ColumnInfo
			{
				Name = "HostDataCheckInterval",
				DataType = SqlDbType.Int
			};
			var avail = new ColumnInfo
			{
				Name = "IsAvailableTimeout",
				DataType = SqlDbType.Int
			};
			var hostIp = new ColumnInfo
			{
				Name = "HostIPAddress",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var hostTimeout = new ColumnInfo
			{
				Name = "HostTimeout",
				DataType = SqlDbType.Int
			};
			var idle = new ColumnInfo
			{
				Name = "IdleMessageTimeout",
				DataType = SqlDbType.Int
			};
			var ipAddress = new ColumnInfo
			{
				Name = "IPAddress",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var lang = new ColumnInfo
			{
				Name = "LanguageCultureName",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var mx = new ColumnInfo
			{
				Name = "MaxEmployees",
				DataType = SqlDbType.Int
			};
			var power = new ColumnInfo
			{
				Name = "PowerSaveMode",
				DataType = SqlDbType.Int
			};
			var pmem = new ColumnInfo
			{
				Name = "ProgramMemoryThreshhold",
				DataType = SqlDbType.Int
			};
			var relays = new ColumnInfo
			{
				Name = "RelayMode",
				DataType = SqlDbType.Int
			};
			var sentToHost = new ColumnInfo
			{
				Name = "SentToHost",
				DataType = SqlDbType.DateTime
			};
			var dur = new ColumnInfo
			{
				Name = "SignalDuration",
				DataType = SqlDbType.Int
			};
			var subnet = new ColumnInfo
			{
				Name = "Subnet",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var sut = new ColumnInfo
			{
				Name = "SupportedUSerValidationTypes",
				DataType = SqlDbType.Int
			};
			var timeSyncMode = new ColumnInfo
			{
				Name = "TimeSyncMode",
				DataType = SqlDbType.Int
			};
			var tz = new ColumnInfo
			{
				Name = "TimeZone",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var tip = new ColumnInfo
			{
				Name = "UseTips",
				DataType = SqlDbType.Bit
			};
			var tx = new ColumnInfo
			{
				Name = "UseTransfers",
				DataType = SqlDbType.Bit
			};
			var vol = new ColumnInfo
			{
				Name = "Volume",
				DataType = SqlDbType.Int
			};
			var mca = new ColumnInfo
			{
				Name = "MaxPunchAge",
				DataType = SqlDbType.Int
			};
			var hmod = new ColumnInfo
			{
				Name = "IsHostedMode",
				DataType = SqlDbType.Bit
			};
			var model = new ColumnInfo
			{
				Name = "ModelNumber",
				DataType = SqlDbType.NVarChar,
				Size = 50
			};
			var lastsync = new ColumnInfo
			{
				Name = "LastSyncDateTime",
				DataType = SqlDbType.DateTime
			};
			var rtlive = new ColumnInfo
			{
				Name = "UseLiveResultMode",
				DataType = SqlDbType.Bit
			};

			// Every variable declared above appears here exactly once; a column defined but left
			// out of this array would be missing from the update.
			return new[]
			{
					admin, amt, scrlr, cloc, comm, home, dflt, serial, dhcp, dbl, dst, esc,
					fpThresh, gw, env, dataCheckInterval, avail, hostIp, hostTimeout, idle, ipAddress, lang,
					mx, power, pmem, relays, sentToHost, dur, subnet, sut, timeSyncMode, tz, tip, tx, vol, mca,
					hmod, model, lastsync, rtlive
			};
		}

		public override IDbCommand GetUpdateCommand()
		{
			var cmd = new SqlCeCommand();
			var sbCmd = new StringBuilder();
			sbCmd.Append(String.Format("UPDATE {0} SET ", Name));

			var sbValues = new StringBuilder();
			var ciFields = GetColumnInfo();
			int i;
			// All columns but the last are written with a trailing ", ", and the loop leaves i at
			// Length - 1 so the code after it handles the last column without a comma. With
			// columns A and B, the loop emits "A = @A, " and the tail adds "B = @B".
			for (i = 0; i < ciFields.Length - 1; i++)
			{
				sbValues.Append(String.Format("{0} = @{0}", ciFields[i].Name));
				var parmName = String.Format("@{0}", ciFields[i].Name);
				sbValues.Append(", ");
				// The sized overload is used for the NVarChar columns (Size 50); all other columns
				// get the type-only overload.
				if (ciFields[i].Size > 0)
				{
					cmd.Parameters.Add(parmName, ciFields[i].DataType, ciFields[i].Size);
				}
				else
				{
					cmd.Parameters.Add(parmName, ciFields[i].DataType);
				}
			}
			//should be always the last one adding this way a comma is not added at the end of the previous one.
			sbValues.Append(String.Format("{0} = @{0}", ciFields[i].Name));
			// The last column repeats the loop body. At least one column is needed, since with an
			// empty array ciFields[0] would be out of range.
			var parmName2 = String.Format("@{0}", ciFields[i].Name);
			if (ciFields[i].Size > 0)
			{
				cmd.Parameters.Add(parmName2, ciFields[i].DataType, ciFields[i].Size);
			}
			else
			{
				cmd.Parameters.Add(parmName2, ciFields[i].DataType);
			}

			// The assignment list is appended after "UPDATE SystemInfo SET " only once it is fully
			// built.
			sbCmd.Append(sbValues.ToString());
			cmd.CommandText = sbCmd.ToString();
			return cmd;
		}
	}
}
