/*
 * Reads the eBook program's setup from the database named by the "eBook" connection string and
 * turns its rows into plain info objects. Every query goes through CLS_DataBase, which builds a
 * command on a new connection with positional parameters @p0, @p1 and so on. It returns either a
 * filled DataTable or the adapter itself, so grid edits can later be written back. Each lookup
 * class runs one SELECT per table and copies columns into fields. Most lookups read Rows[0] and
 * throw when nothing matches, while the schedule lookups return null. CLS_SESS_VARS writes one
 * session row per process for the login held in PROCNASA.GLOBAL and reuses its id afterwards.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks;
using CLS_ButtonInfo = LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks.CLS_ButtonInfo;

namespace LORVAVEX.MINETRA.CoreFoundation
{
	// Acceso a la base de datos de la cadena de conexión "eBook" (App.config)
	public static class CLS_DataBase
	{
		/// <summary>
		/// Read on first use of the class: with no "eBook" entry Settings is null, the type
		/// initializer throws, and every later call into CLS_DataBase fails with
		/// TypeInitializationException.
		/// </summary>
		static readonly ConnectionStringSettings Settings = ConfigurationManager.ConnectionStrings["eBook"];
		static readonly DbProviderFactory Factory = DbProviderFactories.GetFactory(Settings.ProviderName);

		// Adaptador de la sentencia con sus valores (@p0, @p1...) y los comandos para guardar sus cambios
		public static DbDataAdapter CreateAdapter(string SQL, params object[] Values)
		{
			var Command = Factory.CreateCommand();
			// The connection is not opened here; Fill and Update open a closed connection
			// themselves and close it again afterwards.
			Command.Connection = Factory.CreateConnection();
			Command.Connection.ConnectionString = Settings.ConnectionString;
			Command.CommandText = SQL;
			for (int i = 0; i < Values.Length; i++)
			{
				var Parameter = Command.CreateParameter();
				// Names follow position: CreateAdapter("... WHERE Id = @p0 AND Nombre = @p1", 5,
				// "A") binds @p0 = 5 and @p1 = "A".
				Parameter.ParameterName = "@p" + i;
				Parameter.Value = Values[i];
				Command.Parameters.Add(Parameter);
			}
			var Adapter = Factory.CreateDataAdapter();
			Adapter.SelectCommand = Command;
			// The attached command builder lets Adapter.Update derive INSERT, UPDATE and DELETE
			// from the select text, which CLS_SubsetWinForms.SaveData needs; the select must read
			// one table and return its primary key.
			Factory.CreateCommandBuilder().DataAdapter = Adapter;
			return Adapter;
		}

		/// <summary>
		/// Runs any statement text, even several statements in one batch, and returns the rows of
		/// its result set.
		/// </summary>
		public static DataTable GetDataTable(string SQL, params object[] Values)
		{
			var Table = new DataTable();
			CreateAdapter(SQL, Values).Fill(Table);
			return Table;
		}
	}
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBOOK.EntityObjects.InternalBooks
{
	public class CLS_ButtonInfo
	{
		/// <summary>
		/// Stored as an integer and cast in FindBy: 0 is MINETRA_API_PROCESS, 1 TG_API_PROCESS, 2
		/// MINETRA_PROCESS; a stored 7 does not throw but gives an unnamed value.
		/// </summary>
		public enum eType { MINETRA_API_PROCESS, TG_API_PROCESS, MINETRA_PROCESS }
		public int Id, IdConfiguracion;
		public string ProgramName, ProgramSectionName, Prompt, Description, IconPath, ExePath, ExeParameters, MinetraParameters;
		public bool Enabled;
		public eType ProcessType;
	}
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.EntityObjects.InternalBooks
{
	public class CLS_SubsetProcessInfo
	{
		public string ProcessName;
		public bool UpdateAfterExecution;
	}

	public class CLS_SubsetInfo
	{
		public int Id, IdCicloDeFirmas, TipoFirma;
		public string Name, SQLStatement, EmailTemplate;
		public bool MultiSelect, AllowEditOnGrid;
		public List<string> FilterFields;
		public List<CLS_SubsetProcessInfo> Processes;
	}

	public class CLS_CicloDeFirmasInfo
	{
		public enum eTipoDeCiclo { GRUPOS_FIRMANTES, FLUJO_TRABAJO }
		public int Id, ScheduleId;
		public eTipoDeCiclo TipodeCiclo;
	}

	public class CLS_ScheduleConfigInfo
	{
		public int Id;
		public string Nombre;
	}
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook.BusinessLayer.InternalBooks
{
	public class CLS_Button
	{
		// Botones del programa, sección y configuración indicados, en su orden
		public List<CLS_ButtonInfo> FindBy(CLS_ButtonInfo Criteria)
		{
			// The criteria fields are copied into each result, not read from the row; NULL text
			// columns become "" through ToString, while a NULL Id, Enabled or ProcessType makes
			// Convert throw InvalidCastException.
			return CLS_DataBase.GetDataTable("SELECT * FROM Botones WHERE ProgramName = @p0 AND ProgramSectionName = @p1 AND IdConfiguracion = @p2 ORDER BY Orden, Id", Criteria.ProgramName, Criteria.ProgramSectionName, Criteria.IdConfiguracion).Rows.Cast<DataRow>().Select(Row => new CLS_ButtonInfo
			{
				Id = Convert.ToInt32(Row["Id"]),
				ProgramName = Criteria.ProgramName,
				ProgramSectionName = Criteria.ProgramSectionName,
				IdConfiguracion = Criteria.IdConfiguracion,
				Prompt = Row["Prompt"].ToString(),
				Description = Row["Description"].ToString(),
				IconPath = Row["IconPath"].ToString(),
				Enabled = Convert.ToBoolean(Row["Enabled"]),
				ProcessType = (CLS_ButtonInfo.eType)Convert.ToInt32(Row["ProcessType"]),
				ExePath = Row["ExePath"].ToString(),
				ExeParameters = Row["ExeParameters"].ToString(),
				MinetraParameters = Row["MinetraParameters"].ToString()
			}).ToList();
		}

		/// <summary>
		/// A NULL Icono gives null through the as cast; an unknown Id makes Rows[0] throw.
		/// </summary>
		public byte[] DownloadIconImageFile(int Id) => CLS_DataBase.GetDataTable("SELECT Icono FROM Botones WHERE Id = @p0", Id).Rows[0]["Icono"] as byte[];
	}

	public class CLS_Subset
	{
		// Subconjunto con sus campos de filtro (separados por comas) y sus procesos
		public CLS_SubsetInfo GetEntityObject(int Id)
		{
			var Row = CLS_DataBase.GetDataTable("SELECT * FROM Subconjuntos WHERE Id = @p0", Id).Rows[0];
			return new CLS_SubsetInfo
			{
				Id = Id,
				Name = Row["Nombre"].ToString(),
				SQLStatement = Row["SentenciaSQL"].ToString(),
				MultiSelect = Convert.ToBoolean(Row["MultiSelect"]),
				AllowEditOnGrid = Convert.ToBoolean(Row["AllowEditOnGrid"]),
				FilterFields = Row["CamposFiltro"].ToString().Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(),
				EmailTemplate = Row["EmailTemplate"].ToString(),
				IdCicloDeFirmas = Convert.ToInt32(Row["IdCicloDeFirmas"]),
				TipoFirma = Convert.ToInt32(Row["TipoFirma"]),
				Processes = CLS_DataBase.GetDataTable("SELECT * FROM SubconjuntoProcesos WHERE IdSubconjunto = @p0", Id).Rows.Cast<DataRow>().Select(Process => new CLS_SubsetProcessInfo
				{
					ProcessName = Process["ProcessName"].ToString(),
					UpdateAfterExecution = Convert.ToBoolean(Process["UpdateAfterExecution"])
				}).ToList()
			};
		}
	}

	public class CLS_CicloDeFirmasBAL
	{
		public CLS_CicloDeFirmasInfo GetEntityObject(int Id)
		{
			var Row = CLS_DataBase.GetDataTable("SELECT * FROM CiclosDeFirmas WHERE Id = @p0", Id).Rows[0];
			return new CLS_CicloDeFirmasInfo { Id = Id, ScheduleId = Convert.ToInt32(Row["ScheduleId"]), TipodeCiclo = (CLS_CicloDeFirmasInfo.eTipoDeCiclo)Convert.ToInt32(Row["TipodeCiclo"]) };
		}
	}

	public class CLS_GruposFirmantesBAL
	{
		public DataTable GetEntityObjects(int IdCiclo) => CLS_DataBase.GetDataTable("SELECT * FROM GruposFirmantes WHERE IdCiclo = @p0", IdCiclo);
	}

	public class CLS_PasosFlujoDeTrabajoBAL
	{
		public DataTable GetEntityObject_dt(int IdCiclo) => CLS_DataBase.GetDataTable("SELECT * FROM PasosFlujoDeTrabajo WHERE IdCiclo = @p0", IdCiclo);
	}

	public class CLS_ScheduleConfigBAL
	{
		public CLS_ScheduleConfigInfo GetScheduleConfig(int Id) => ToInfo(CLS_DataBase.GetDataTable("SELECT * FROM ScheduleConfig WHERE Id = @p0", Id));
		public CLS_ScheduleConfigInfo GetScheduleConfig(string Nombre) => ToInfo(CLS_DataBase.GetDataTable("SELECT * FROM ScheduleConfig WHERE Nombre = @p0", Nombre));
		/// <summary>
		/// FirstOrDefault makes an unknown Id or Nombre return null, and with duplicate names only
		/// the first row returned is used.
		/// </summary>
		static CLS_ScheduleConfigInfo ToInfo(DataTable Table) => Table.Rows.Cast<DataRow>().Select(Row => new CLS_ScheduleConfigInfo { Id = Convert.ToInt32(Row["Id"]), Nombre = Row["Nombre"].ToString() }).FirstOrDefault();
	}
}

namespace LORVAVEX.MINETRA.CoreFoundation.eBook
{
	public class CLS_SESS_VARS
	{
		/// <summary>
		/// Shared by every instance; 0 means no session row has been written yet.
		/// </summary>
		static int m_SessionId;

		// Id de la sesión de este programa: se registra para el usuario la primera vez que se pide
		public int getSessionId()
		{
			// INSERT and SELECT run in one batch on one connection, so the SQLite function
			// last_insert_rowid returns this new row's id; the login must already be set, as Main
			// does.
			if (m_SessionId == 0)
				m_SessionId = Convert.ToInt32(CLS_DataBase.GetDataTable("INSERT INTO Sesiones (Login) VALUES (@p0); SELECT last_insert_rowid()", PROCNASA.GLOBAL.gUsuario.Login).Rows[0][0]);
			return m_SessionId;
		}
	}
}

namespace LORVAVEX.MINETRA.CoreFoundation.Estuder.BusinessLayer
{
	public class CLS_ClientConfigurationInfo
	{
		public string SmtpServer, SmtpLogin, SmtpPass;
		public int SmtpPort;
		public bool SmtpSSL;
	}

	public class CLS_ClientConfiguration
	{
		// Configuración SMTP del cliente guardada en la base de datos
		public CLS_ClientConfigurationInfo GetConfig()
		{
			// No filter: the first row of ClientConfiguration is used, and an empty table makes
			// Rows[0] throw.
			var Row = CLS_DataBase.GetDataTable("SELECT * FROM ClientConfiguration").Rows[0];
			return new CLS_ClientConfigurationInfo { SmtpServer = Row["SmtpServer"].ToString(), SmtpPort = Convert.ToInt32(Row["SmtpPort"]), SmtpLogin = Row["SmtpLogin"].ToString(), SmtpPass = Row["SmtpPass"].ToString(), SmtpSSL = Convert.ToBoolean(Row["SmtpSSL"]) };
		}
	}
}
