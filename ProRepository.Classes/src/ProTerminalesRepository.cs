/*
 * Maps terminal records between the Terminales entity and a per-company TERMINALES table by
 * overriding the GeneralRepository hooks. Writing uses two parallel lists: the column names and
 * the matching string values. GetCondition picks a row by its Codigo. Reading fills only some
 * fields from the row and sets the rest to fixed defaults, so a load does not give back every
 * value that a write stored.
 */
using BD;
using CommonData.EnterpriseRepository;
using ExtensionMethods;
using IRepository;

namespace ProRepository.Classes
{
	public class ProTerminalesRepository : GeneralRepository<Terminales>, IRepository<Terminales>
	{
		public ProTerminalesRepository(DbSettings databaseSettings = null) : base(databaseSettings)
		{
		}

		/// <summary>
		/// Booleans go through ToStringExt and numbers through ToString. The order here matches
		/// GetColumnNames, so a new column has to be added at the same position in both arrays.
		/// </summary>
		protected override string[] GetValuesFromEntity(Terminales entity)
		{
			return new string[]{
				entity.ABDDay,
				entity.ABDHour,
				entity.ABDMonth,
				entity.ABDWeek,
				entity.AFDDay,
				entity.AFDHour,
				entity.AFDMonth,
				entity.AFDWeek,
				entity.ApplyDST.ToStringExt(),
				entity.AttLogStamp,
				entity.AttPhotoStamp,
				entity.Codigo,
				entity.Descripcion,
				entity.EnablePush.ToStringExt(),
				entity.Ethernet.ToStringExt(),
				entity.FechaUltimaConexion,
				entity.HoraUltimaConexion,
				entity.IP,
				entity.Modelo.ToString(),
				entity.NumeroSerie,
				entity.OpLogStamp,
				entity.Protocolo.ToString(),
				entity.Puerto.ToString(),
				entity.PushVersion.ToString(),
				entity.Sincronizado.ToStringExt(),
				entity.UpdateUsers.ToStringExt(),
				entity.UserInfoStamp,
				entity.Utc,
				entity.Tipo.ToString(),
				entity.Workcode.ToString(),
				entity.TiempoReal.ToStringExt(),
				entity.ModoEntradaSalida.ToString()
			};
		}
		/// <summary>
		/// The company id is appended with no separator, so "05" gives TERMINALES05, and a null id
		/// gives plain TERMINALES.
		/// </summary>
		protected override string GetTableName(string companyId)
		{
			return string.Format("TERMINALES{0}", companyId);
		}

		protected override string[] GetColumnNames()
		{
			return new string[]
			{
				"ABDDay",
				"ABDHour",
				"ABDMonth",
				"ABDWeek",
				"AFDDay",
				"AFDHour",
				"AFDMonth",
				"AFDWeek",
				"ApplyDST",
				"AttLogStamp",
				"AttPhotoStamp",
				"Codigo",
				"Descripcion",
				"EnablePush",
				"Ethernet",
				"FechaUltimaConexion",
				"HoraUltimaConexion",
				"IP",
				"Modelo",
				"NumeroSerie",
				"OpLogStamp",
				"Protocolo",
				"Puerto",
				"PushVersion",
				"Sincronizado",
				"UpdateUsers",
				"UserInfoStamp",
				"Utc",
				"Tipo",
				"Workcode",
				"TiempoReal",
				"ModoEntradaSalida"
			};
		}

		/// <summary>
		/// Single quotes are doubled so the code stays inside the SQL literal: O'B becomes
		/// Codigo='O''B'. A null Codigo yields Codigo=''.
		/// </summary>
		protected override string GetCondition(Terminales entity)
		{
			return string.Format("Codigo='{0}'", entity.Codigo?.Replace("'", "''"));
		}

		/// <summary>
		/// Only Codigo, Descripcion, Ethernet, IP, Modelo, Puerto, Workcode and Tipo are read from
		/// dr. Every other field gets the constant shown below.
		/// </summary>
		protected override Terminales GetEntityFromDb(TELVORIA dr)
		{
			return new Terminales
			{
				ABDDay = "6",
				ABDHour = "0300",
				ABDMonth = "1",
				ABDWeek = "1",
				AFDDay = "6",
				AFDHour = "0300",
				AFDMonth = "1",
				AFDWeek = "1",
				ApplyDST = false,
				AttLogStamp = "0",
				AttPhotoStamp = "0",
				Codigo = dr.GetString("Codigo").PadLeft(CommonData.CodeLenghts.CodeLengths.DeviceId, '0'),
				FechaUltimaConexion = "00010101",
				HoraUltimaConexion = "0000",
				Descripcion = dr.GetString("Descripcion"),
				EnablePush = false,
				Ethernet = dr.GetBool("Ethernet"),
				IP = dr.GetString("IP"),
				Modelo = dr.GetInt("Modelo"),
				NumeroSerie = string.Empty,
				OpLogStamp = "0",
				Puerto = dr.GetInt("Puerto"),
				PushVersion = 0,
				UpdateUsers = false,
				UserInfoStamp = "0",
				Utc = "1",
				Protocolo = 0,
				Sincronizado = true,
				ModoEntradaSalida = 0,
				TiempoReal = false,
				Workcode = dr.GetInt("Workcode"),
				Tipo = dr.GetInt("Tipo")
			};
		}
	}
}
