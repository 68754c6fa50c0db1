/*
 * Represents a request to add, modify or delete an employee punch and carries it through its whole
 * life. The request is turned into XML and stored as a pending petition with one line, then later
 * rebuilt from that XML and either accepted or rejected. Key values find the punch row in FICHAJES
 * by employee, date and time, while the old and new value groups hold its parts before and after
 * the change. Accepting applies the change to FICHAJES, and rejecting an already approved petition
 * reverses it. Both then mark the line, copy a single shared line state up to the petition header,
 * and commit or roll back m_transaction as one unit. When a value date is involved, the punches
 * for that value date are reread and reprocessed after commit.
 */
using System;
using System.Xml;
using Utils;


namespace TelneBex.Petitions
{
	/// <summary>
	/// Summary description for ModifyPunchPetition.
	/// </summary>
	public class ModifyPunchPetition : PetitionBase
	{
		#region Constructors

		/// <summary>
		/// Rebuilds a petition from the XML that GenerateXML produced. Each child of the root named
		/// PrimaryKey, OldValues or NewValues is read into the matching field group, and any other
		/// child is ignored. An empty string returns before parsing, leaving every field at its
		/// default.
		/// </summary>
		public ModifyPunchPetition(string Xml)
		{
			if(Xml == string.Empty)
				return;
			XmlDocument xmlDoc = new XmlDocument();
			xmlDoc.LoadXml(Xml);
			foreach(XmlNode node in xmlDoc.DocumentElement.ChildNodes)
			{
				switch(node.Name)
				{
					case PrimaryKey:
						ReadPrimaryKey(node);
						break;

					case OldValues:
						ReadOldValues(node);
						break;

					case NewValues:
						ReadNewValues(node);
						break;
				}
			}
			// The accept and reject paths write through this one transaction and finally commit or
			// roll it back.
			m_transaction = BD.IDB.Create();
		}

		/// <summary>
		/// Starts a new petition with dates and times at MinValue, the marks that GetNewValues and
		/// GetOldValues treat as unset and leave out of the XML.
		/// </summary>
		public ModifyPunchPetition()
		{
			m_oldDate = DateTime.MinValue;
			m_newDate = DateTime.MinValue;
			m_oldTime = TimeSpan.MinValue ;
			m_newTime = TimeSpan.MinValue;
			m_transaction = BD.IDB.Create();
		}

		#endregion

		#region XML Constants

		/// <summary>
		/// The readers and the XML writers share these element names, so renaming one breaks
		/// reading of petitions already stored in PETICIONES_LINEAS.
		/// </summary>
		private const string EventId = "EventId";
		private const string Date = "Date";
		private const string Time = "Time";
		private const string EmployeeId = "EmployeeId";
		private const string ValueDate = "ValueDate";
		private const string PrimaryKey = "PrimaryKey";
		private const string OldValues = "OldValues";
		private const string NewValues = "NewValues";

		#endregion

		#region Properties

		#region PetitionBase props

		/// <summary>
		/// Action decides which FICHAJES change accept and reject perform, and which value groups
		/// GenerateXML writes.
		/// </summary>
		public PetitionAction Action
		{
			get { return m_action; }
			set{m_action = value;}
		}

		/// <summary>
		/// Reject only reverses the punch change when State is Approved, and accept logs a state
		/// change only when it is not.
		/// </summary>
		public PetitionState State
		{
			get{return m_state;}
			set{m_state = value;}
		}

		#endregion

		#region ModifyPunch props

		/// <summary>
		/// A value date of MinValue means none is set; a set value date leads accept or reject to
		/// reprocess the punches of that value date.
		/// </summary>
		public DateTime NewValueDate
		{
			get { return m_newValueDate; }
			set { m_newValueDate = value; }
		}

		public DateTime NewDate
		{
			get { return m_newDate; }
			set { m_newDate = value; }
		}

		public TimeSpan NewTime
		{
			get { return m_newTime; }
			set { m_newTime = value; }
		}

		public string NewEventId
		{
			get { return m_newEventId; }
			set { m_newEventId = value; }
		}

		public DateTime OldValueDate
		{
			get { return m_oldValueDate; }
			set { m_oldValueDate = value; }
		}

		public DateTime OldDate
		{
			get { return m_oldDate; }
			set { m_oldDate = value; }
		}

		public TimeSpan OldTime
		{
			get { return m_oldTime; }
			set { m_oldTime = value; }
		}

		public string OldEventId
		{
			get { return m_oldEventId; }
			set { m_oldEventId = value; }
		}

		public DateTime KeyDate
		{
			get { return m_keyDate; }
			set { m_keyDate = value; }
		}

		public string KeyEmployeeId
		{
			get { return m_keyEmployeeId; }
			set { m_keyEmployeeId = value; }
		}

		public TimeSpan KeyTime
		{
			get { return m_keyTime; }
			set { m_keyTime = value; }
		}


		#endregion

		#endregion

		#region Fields

		/// <summary>
		/// Values the punch should have after the change; DateTime.MinValue and TimeSpan.MinValue
		/// mark a part as unset.
		/// </summary>
		private DateTime m_newValueDate;
		private DateTime m_newDate;
		private TimeSpan m_newTime; 
		private string m_newEventId;

		/// <summary>
		/// Values the punch had before the change, used to restore it when an approved petition is
		/// rejected.
		/// </summary>
		private DateTime m_oldValueDate;
		private DateTime m_oldDate;
		private TimeSpan m_oldTime;
		private string m_oldEventId;

		/// <summary>
		/// Find the punch row in FICHAJES by employee, date and time, as it stood when the petition
		/// was made.
		/// </summary>
		private DateTime m_keyDate;
		private string m_keyEmployeeId;
		private TimeSpan m_keyTime;



		#endregion

		#region Private Methods

		/// <summary>
		/// Unknown children are skipped. ValueDate goes through StringToDate, so an empty element
		/// becomes MinValue, while Date goes to Conversor directly.
		/// </summary>
		private void ReadNewValues(XmlNode node)
		{
			for( int i = 0; i < node.ChildNodes.Count ; i++ )
				switch(node.ChildNodes[i].Name)
				{
					case Date:
						m_newDate = Conversor.StringToDate(node.ChildNodes[i].InnerText);
						break;
				
					case Time:
						m_newTime = Conversor.StringToTime(node.ChildNodes[i].InnerText, true);
						break;

					case EventId:
						m_newEventId = node.ChildNodes[i].InnerText;
						break;

					case ValueDate:
						m_newValueDate = StringToDate(node.ChildNodes[i].InnerText);
						break;
				}
		}

		/// <summary>
		/// Mirror of ReadNewValues that fills the old-value fields.
		/// </summary>
		private void ReadOldValues(XmlNode node)
		{
			for( int i = 0; i < node.ChildNodes.Count ; i++ )
				switch(node.ChildNodes[i].Name)
				{
					case Date:
						m_oldDate = Conversor.StringToDate(node.ChildNodes[i].InnerText);
						break;
				
					case Time:
						m_oldTime = Conversor.StringToTime(node.ChildNodes[i].InnerText, true);
						break;

					case EventId:
						m_oldEventId = node.ChildNodes[i].InnerText;
						break;

					case ValueDate:
						m_oldValueDate = StringToDate(node.ChildNodes[i].InnerText);
						break;
				}
		}

		/// <summary>
		/// The key reads only Date, Time and EmployeeId, so any EventId or ValueDate element is
		/// ignored here.
		/// </summary>
		private void ReadPrimaryKey(XmlNode node)
		{
			for( int i = 0; i < node.ChildNodes.Count ; i++ )
				switch(node.ChildNodes[i].Name)
				{
					case Date:
						m_keyDate = Conversor.StringToDate(node.ChildNodes[i].InnerText);
						break;
				
					case Time:
						m_keyTime = Conversor.StringToTime(node.ChildNodes[i].InnerText, true);
						break;

					case EmployeeId:
						m_keyEmployeeId = node.ChildNodes[i].InnerText;
						break;
				}
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted SQL literal, e.g. a'b
		/// becomes a''b; null stays null.
		/// </summary>
		private static string EscapeSql(string value)
		{
			return value == null ? null : value.Replace("'", "''");
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Uses its own new transaction, not m_transaction. The line row is saved only if the
		/// header row was saved, the commit runs only if both were, and any failure rolls back
		/// both.
		/// </summary>
		public override bool SavePetition()
		{
			var transaction = BD.IDB.Create();
			bool res;

			string id = GetPetitionId();
			string[] fields = new string[]{
											  "IdPeticion",
											  "Fecha",
											  "Hora",
											  "IdUsuario",
											  "Familia",
											  "Estado",
											  "Clave"
			};
			// The header records the current date and time, the current user, the
			// punch-modification family, the Pending state, and the key employee id as Clave.
			string[] fieldsValue =	new string[]
			{
				id,
				Conversor.DateToString(DateTime.Now), 
				Conversor.TimeToString(DateTime.Now.TimeOfDay, true),
				ZallaTec.UserInfo.Id,
				((int)PetitionType.PunchModification).ToString(),
				((int)PetitionState.Pending).ToString(), 
				m_keyEmployeeId
			};
			res = transaction.TransactionSave("PETICIONES[c]", fields, fieldsValue);

			fields = new string[]{
									 "IdPeticion",
									 "Subfamilia",
									 "Estado",
									 "Valor",
									 "Accion"
			};
			// Valor holds the XML of all field groups, which the XML constructor later reads back.
			fieldsValue = new string[]{
										  id,
										  ((int)PetitionType.PunchModification).ToString(),
										  ((int)PetitionState.Pending).ToString(),
										  GenerateXML(),
										  ((int)m_action).ToString()
									  };
			if(res)
				res = transaction.TransactionSave("PETICIONES_LINEAS[c]", fields, fieldsValue);

			if(res)
				res = transaction.CommitTransaction();
			if(!res)
				transaction.RollbackTransaction();

			return res;
		}

		/// <summary>
		/// Genera el xml de la peticion para ser almacenado
		/// en la base de datos
		/// </summary>
		public string GenerateXML()
		{
			XmlDocument xml = new XmlDocument();
			xml.LoadXml("<Petition/>");
			XmlElement item;
		
			// PrimaryKey is always written first; NewValues is skipped for Delete.
			GetPrimaryKey(xml, out item);
			xml.DocumentElement.AppendChild(item);
			if(m_action != PetitionAction.Delete)
			{
				GetNewValues(xml, out item);
				xml.DocumentElement.AppendChild(item);
			}
			// Checks the enum's numeric value, so only the action whose value is 0 leaves
			// OldValues out.
			if( (int)m_action != 0)
			{
				GetOldValues(xml, out item);
				xml.DocumentElement.AppendChild(item);
			}
			return xml.OuterXml;
		}

		/// <summary>
		/// Writes all three key parts with no unset check.
		/// </summary>
		private void GetPrimaryKey(XmlDocument doc, out XmlElement item)
		{
			item = doc.CreateElement(PrimaryKey);
			XmlElement i = doc.CreateElement(Date);
			i.InnerText = Conversor.DateToString(m_keyDate);
			item.AppendChild(i);
				
			i = doc.CreateElement(Time);
			i.InnerText = Conversor.TimeToString(m_keyTime, true);
			item.AppendChild(i);

			i = doc.CreateElement(EmployeeId);
			i.InnerText = m_keyEmployeeId;
			item.AppendChild(i);
		}

		/// <summary>
		/// Leaves out Date and Time when they hold MinValue, and EventId when it is exactly
		/// string.Empty. ValueDate is always written, but DateToString turns MinValue into an empty
		/// string, so an unset value date becomes an empty element that StringToDate reads back as
		/// MinValue.
		/// </summary>
		private void GetNewValues(XmlDocument doc, out XmlElement item)
		{
			item = doc.CreateElement(NewValues);
			if(m_newDate != DateTime.MinValue)
			{
				XmlElement i = doc.CreateElement(Date);
				i.InnerText = Conversor.DateToString(m_newDate);
				item.AppendChild(i);
			}
			if(m_newTime != TimeSpan.MinValue)
			{
				XmlElement i = doc.CreateElement(Time);
				i.InnerText = Conversor.TimeToString(m_newTime, true);
				item.AppendChild(i);
			}
			if(m_newEventId != string.Empty)
			{
				XmlElement i = doc.CreateElement(EventId);
				i.InnerText = m_newEventId;
				item.AppendChild(i);
			}
			{
				XmlElement i = doc.CreateElement(ValueDate);
				i.InnerText = DateToString(m_newValueDate);
				item.AppendChild(i);
			}
		}

		/// <summary>
		/// Unlike GetNewValues, this leaves ValueDate out entirely when it is unset and writes it
		/// with Conversor.DateToString directly; on reading, a missing element also leaves the
		/// field at MinValue.
		/// </summary>
		private void GetOldValues(XmlDocument doc, out XmlElement item)
		{
			item = doc.CreateElement(OldValues);
			if(m_oldDate != DateTime.MinValue)
			{
				XmlElement i = doc.CreateElement(Date);
				i.InnerText = Conversor.DateToString(m_oldDate);
				item.AppendChild(i);
			}
			if(m_oldTime != TimeSpan.MinValue)
			{
				XmlElement i = doc.CreateElement(Time);
				i.InnerText = Conversor.TimeToString(m_oldTime, true);
				item.AppendChild(i);
			}
			if(m_oldEventId != string.Empty)
			{
				XmlElement i = doc.CreateElement(EventId);
				i.InnerText = m_oldEventId;
				item.AppendChild(i);
			}

			if (m_oldValueDate != System.DateTime.MinValue)
			{
				XmlElement i = doc.CreateElement(ValueDate);
				i.InnerText = Conversor.DateToString(m_oldValueDate);
				item.AppendChild(i);
			}
		}

		/// <summary>
		/// When the petition was already Approved, this first reverses the change made on
		/// acceptance: an added punch is deleted, a modified punch gets its old values back, and a
		/// deleted punch is written again. A state-change row is then logged, and all writes on
		/// m_transaction are committed or rolled back together.
		/// </summary>
		public bool RejectPetition()
		{
			bool res = true;
			bool shouldProcess=false;
			// Reprocessing starts out wanted only when a new value date exists;
			// RejectedModifyPunch can also switch it on when the value dates differ.
			shouldProcess = (m_newValueDate != DateTime.MinValue);
			if( m_state == PetitionState.Approved )
			{
				switch(Action)
				{
					case PetitionAction.AddNew :
						res = RejectedDeletingPunch();
						break;
					case PetitionAction.Modify :
						res = RejectedModifyPunch(ref shouldProcess);
						break;
					case PetitionAction.Delete :
						res = RejectedAcceptPunch();
						break;
				}
				// The row stores m_state and Rejected in the EstadoActual and EstadoAnterior
				// columns, in that order, with EstadoEnvio set to Pending.
				if(res)//cambia el estado en la BD
					res = m_transaction.TransactionSave("PETICIONES_CAMBIOS_ESTADO[c]", 
						new string[]{"IdLinea", "IdUsuario", "Fecha", "Hora", "EstadoActual", "EstadoAnterior", "EstadoEnvio"}, 
						new string[]{LineId, ZallaTec.UserInfo.Id, Conversor.DateToString(DateTime.Now), Conversor.TimeToString(DateTime.Now.TimeOfDay, true), ((int)m_state).ToString(), ((int)PetitionState.Rejected).ToString(), ((int)PetitionState.Pending).ToString()});
			}
			// Runs for any state, so a petition that is not Approved is only marked Rejected and
			// its punch is left as it is; LineId is matched against the line's Indice column.
			if( res )
				res = m_transaction.TransactionSave(
					"PETICIONES_LINEAS[c]",
					new string[]{"Estado"}, 
					new string[]{((int)PetitionState.Rejected).ToString()}, 
					"Indice = '" + EscapeSql(LineId) + "'");

			if( res )
			{
				// Counts the distinct states over all lines of the petition to decide whether the
				// header can take a single state.
				long count = m_transaction.TransactionScalar(String.Format("SELECT COUNT(DISTINCT Estado) FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
				if (count<=(0+1) && count>=(0-1))
				{
					// The switch is on count + 1. A count of -1 (case 0) fails the rejection, a
					// count of 1 (case 2) means all lines agree, so the header copies their state,
					// and a count of 0 does nothing. For example, three lines all Rejected give
					// count 1, and the header becomes Rejected. One Approved and two Rejected give
					// count 2, which fails the range check and leaves the header unchanged.
					switch ((count+1)-(0))
					{
						case 0:
							res = false;
							break;
						case 2:
							res = m_transaction.TransactionalNonQuery(String.Format("UPDATE PETICIONES[c] SET Estado = (SELECT DISTINCT Estado FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}') WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
							break;
					}
				}
			}

			if(res)
				res = m_transaction.CommitTransaction();

			if(!res)
				m_transaction.RollbackTransaction();

			// Runs only after a successful commit; a failure here makes the method return false,
			// although the commit stands.
			if (shouldProcess && res)
				res = Process();

			return res;
		}

		/// <summary>
		/// Writes the deleted punch back from the old values, with the original fields equal to the
		/// current ones, Cerrado 1 and Virtual 0, and the value date taken from the key date.
		/// </summary>
		public bool RejectedAcceptPunch()
		{
			string[] fields = new string[]
				{
					"IdEmpleado",
					"Fecha",
					"Hora",
					"IdTerminal",
					"IdIncidencia",
					"FechaOriginal",
					"HoraOriginal",
					"IdIncidenciaOriginal",
					"Cerrado",
					"Virtual",
					"FechaValor"
				};
			string[] fieldsValue = new string[]
				{
					m_keyEmployeeId,
					Conversor.DateToString(m_oldDate),
					Conversor.TimeToString(m_oldTime, true),
					"###",
					m_oldEventId,
					Conversor.DateToString(m_oldDate),
					Conversor.TimeToString(m_oldTime, true),
					m_oldEventId,
					"1",
					"0",
					Conversor.DateToString(m_keyDate)
				};
			// Only adds the insert to m_transaction; RejectPetition commits it along with the
			// state changes.
			return m_transaction.TransactionSave("FICHAJES[c]", fields, fieldsValue);
		}

		/// <summary>
		/// Writes back the old value of each part whose old and new values differ and leaves the
		/// other columns alone. A changed value date also switches on shouldProcess for the caller.
		/// </summary>
		private bool RejectedModifyPunch(ref bool shouldProcess)
		{
			System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> fieldsValue = new System.Collections.Generic.List<string>();

			if(m_newValueDate != m_oldValueDate)
			{
				fields.Add("FechaValor");
				// DateToString writes an unset old value date as an empty string.
				fieldsValue.Add( DateToString(m_oldValueDate));
				shouldProcess=true;
			}
			if(m_newDate != m_oldDate)
			{
				fields.Add("Fecha");
				fieldsValue.Add(DateToString(m_oldDate));
			}
			if(m_newTime != m_oldTime)
			{
				fields.Add("Hora");
				fieldsValue.Add(Conversor.TimeToString(m_oldTime, true));
			}
			if(m_newEventId != m_oldEventId)
			{
				fields.Add("IdIncidencia");
				// A null old event is written to the column as an empty string.
				if(m_oldEventId == null)
					fieldsValue.Add(string.Empty);
				else
					fieldsValue.Add(m_oldEventId.ToString());
			}
			// The filter uses the new time, since approving wrote m_newTime into Hora, and the new
			// date when approving changed Fecha, else the key date.
			string filter = String.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND Hora = '{2}'", EscapeSql(m_keyEmployeeId), Conversor.DateToString(m_newDate != m_oldDate ? m_newDate : m_keyDate), Conversor.TimeToString(m_newTime, true)) ;
			// Runs on m_transaction without committing; RejectPetition commits or rolls back.
			bool ret = m_transaction.TransactionSave("FICHAJES[c]", fields.ToArray(), fieldsValue.ToArray(), filter);
			return ret;
		}

		/// <summary>
		/// Reverses an accepted addition by deleting the FICHAJES row at the key employee, date and
		/// time, where AcceptAddingPunch placed it.
		/// </summary>
		public bool RejectedDeletingPunch()
		{
			string filter = String.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND Hora = '{2}'", EscapeSql(m_keyEmployeeId), Conversor.DateToString(m_keyDate), Conversor.TimeToString(m_keyTime, true)) ;
			bool res = m_transaction.TransactionDelete("FICHAJES[c]", filter);
			return res;
		}

		/// <summary>
		/// Logs a state change to Approved unless the petition is already Approved, marks the line
		/// Approved, syncs the header state, and commits or rolls back m_transaction. An action
		/// outside the three handled ones leaves res false, so nothing is written and the
		/// transaction is rolled back.
		/// </summary>
		public bool AcceptPetition()
		{
			// True when either value date is set; Process then uses the new value date if it is
			// set, else the old one.
			bool shouldProcess = (m_newValueDate != DateTime.MinValue) || (m_oldValueDate != DateTime.MinValue);
			bool res=false;
			switch(Action)
			{
				case PetitionAction.AddNew :
					res = AcceptAddingPunch();
					break;
				case PetitionAction.Delete :
					res = AcceptDeletingPunch();
					break;
				case PetitionAction.Modify :
					res = ModifyAcceptedPunch(ref shouldProcess);
					break;
			}
			if(res)
			{
				// Compares the enum names as strings, which for named members gives the same
				// result as comparing the values.
				if (m_state.ToString() != PetitionState.Approved.ToString())
				{
					res = m_transaction.TransactionSave("PETICIONES_CAMBIOS_ESTADO[c]",
						new string[]{"IdLinea", "IdUsuario", "Fecha", "Hora", "EstadoActual", "EstadoAnterior", "EstadoEnvio"}, 
						new string[]{LineId, ZallaTec.UserInfo.Id, Conversor.DateToString(DateTime.Now), Conversor.TimeToString(DateTime.Now.TimeOfDay, true), ((int)m_state).ToString(), ((int)PetitionState.Approved).ToString(), ((int)PetitionState.Pending).ToString()});
				}
			}
			if(res)
				res = m_transaction.TransactionSave(
					"PETICIONES_LINEAS[c]", 
					new string[]{"Estado"}, 
					new string[]{((int)PetitionState.Approved).ToString()}, 
					"Indice = '" + EscapeSql(LineId) + "'");

			if(res)
			{
				long count = m_transaction.TransactionScalar(String.Format("SELECT COUNT(DISTINCT Estado) FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
				if (count<=(0+1) && count>=(0-1))
				{
					// Same header sync as in RejectPetition: the switch is on count + 1, where
					// case 2 (count 1) copies the one shared line state to PETICIONES and case 0
					// (count -1) fails.
					switch ((count-(0)+1))
					{
						case 0:
							res = false;
							break;
						case 2:
							res = m_transaction.TransactionalNonQuery(String.Format("UPDATE PETICIONES[c] SET Estado = (SELECT DISTINCT Estado FROM PETICIONES_LINEAS[c] WHERE IdPeticion = '{0}') WHERE IdPeticion = '{0}'", EscapeSql(PetitionId)));
							break;
					}
				}
			}
			if(res)
				res = m_transaction.CommitTransaction();

			if(!res)
				m_transaction.RollbackTransaction();

			// As in RejectPetition, Process runs only after a successful commit.
			if (shouldProcess && res)
				res = Process();

			return res;
		}

		/// <summary>
		/// Writes the new value of each part that differs from its old one into the FICHAJES row
		/// found by the key employee, date and time. A changed value date also sets shouldProcess.
		/// </summary>
		public bool ModifyAcceptedPunch(ref bool shouldProcess)
		{
			System.Collections.Generic.List<string> fields = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> fieldsValue = new System.Collections.Generic.List<string>();
			
			if(m_newValueDate != m_oldValueDate)
			{
				fields.Add("FechaValor");
				// DateToString writes an unset new value date as an empty string.
				fieldsValue.Add( DateToString(m_newValueDate));
				shouldProcess=true;
			}
			if(m_newDate != m_oldDate)
			{
				fields.Add("Fecha");
				fieldsValue.Add( DateToString(m_newDate));
			}
			if(m_newTime != m_oldTime)
			{
				fields.Add("Hora");
				fieldsValue.Add(Conversor.TimeToString(m_newTime, true));
			}
			if(m_newEventId != m_oldEventId)
			{
				fields.Add("IdIncidencia");
				fieldsValue.Add(m_newEventId);
			}
			string filter = String.Format("IdEmpleado = '{0}' AND Fecha = '{1}' AND Hora = '{2}'", EscapeSql(m_keyEmployeeId), Conversor.DateToString(m_keyDate), Conversor.TimeToString(m_keyTime, true)) ;
			bool ret =  m_transaction.TransactionSave("FICHAJES[c]", fields.ToArray(), fieldsValue.ToArray(), filter);
			return ret;

		}

		/// <summary>
		/// Deletes the punch at the key employee and the merged key date and time, through a
		/// SimplePunch on m_transaction built with the ManualCheck constant as its second argument.
		/// </summary>
		private bool AcceptDeletingPunch()
		{
			var punch = new global::Database.Enterprise.Punches.SimplePunch(m_keyEmployeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck, Conversor.MergeDateTime(m_keyDate, m_keyTime));
			return punch.DeletePunch(m_transaction, DrasaNix.Template.companyId);
		}

		/// <summary>
		/// Creates the punch at the key date and time with the new event id; a set new value date
		/// also marks it Processed with that value date. Only a ConnectionError result counts as
		/// failure, so any other SavePunch result lets acceptance go on.
		/// </summary>
		private bool AcceptAddingPunch()
		{
			global::Database.Enterprise.Punches.SimplePunch punch = new global::Database.Enterprise.Punches.SimplePunch(m_keyEmployeeId, CommonData.Constants.Constants.DefaultValues.ManualCheck);
			punch.Date = m_keyDate;
			punch.Time = m_keyTime;
			punch.EventId = m_newEventId;
			if( m_newValueDate != DateTime.MinValue)
			{
				punch.Processed = true;
				punch.ValueDate = m_newValueDate;
			}

			return punch.SavePunch(null, m_transaction, DrasaNix.Template.companyId, false) != CommonData.Enterprise.SavePunchResult.ConnectionError;
		}


		/// <summary>
		/// Starts the closure processor's managers, picks the new value date if set or else the old
		/// one, loads every punch of the key employee with that value date, and hands them to
		/// ProcessPunches. Each step runs only if the one before succeeded. Callers arrive only
		/// when at least one value date is set, so valueDate is never MinValue on those paths.
		/// </summary>
		private bool Process()
		{
			bool res=true;
			DateTime valueDate;
			System.Collections.Generic.List<global::Database.Enterprise.Punches.SimplePunch> dayPunches = new System.Collections.Generic.List<global::Database.Enterprise.Punches.SimplePunch>();
			TelneBex.Punches.PunchClosure processor = new TelneBex.Punches.PunchClosure(DrasaNix.Template.companyId, new TelneBex.Database.DbManagerSelector().GetDbManager(DrasaNix.Template.SoftwareType));
			res = processor.StartManagers();
			if(m_newValueDate != DateTime.MinValue)
				valueDate = m_newValueDate;
			else
				valueDate = m_oldValueDate;
			if(res)
				res = GetDayPunches(valueDate, ref dayPunches );
			if(res)
				res = processor.ProcessPunches(m_keyEmployeeId, valueDate, true, dayPunches);

			return res;
		}

		/// <summary>
		/// Uses its own new BD.IDB rather than m_transaction, which the caller has already
		/// committed. Each row becomes a SimplePunch built from its terminal and original date and
		/// time, then given the current Fecha, Hora and event, the value date and Processed.
		/// Success is judged by HasErrors after the reader is closed.
		/// </summary>
		private bool GetDayPunches(DateTime valueDate, ref System.Collections.Generic.List<global::Database.Enterprise.Punches.SimplePunch> dayPunches)
		{
			string sql;
			bool res;
			BD.IDB transaction = BD.IDB.Create();

			sql = string.Format("SELECT Fecha, Hora, FechaOriginal, HoraOriginal, IdIncidencia, IdTerminal FROM FICHAJES[c] WHERE IdEmpleado = '{0}' AND FechaValor = '{1}'", EscapeSql(m_keyEmployeeId), Conversor.DateToString(valueDate));
			transaction.Query(sql);
			while(transaction.Read())
			{
                global::Database.Enterprise.Punches.SimplePunch punch = new global::Database.Enterprise.Punches.SimplePunch(m_keyEmployeeId, transaction.GetString("IdTerminal"), Conversor.StringToDateTime(transaction.GetString("FechaOriginal"), transaction.GetString("HoraOriginal")));
				punch.Date = Conversor.StringToDate(transaction.GetString("Fecha"));
				punch.Time = Conversor.StringToTime(transaction.GetString("Hora"));
				punch.EventId = transaction.GetString("IdIncidencia");
				punch.ValueDate = valueDate;
				punch.Processed = true;
				dayPunches.Add(punch);
			}
			transaction.CloseReader();
			res = !transaction.HasErrors;
			return res;
		}

		/// <summary>
		/// Database format; MinValue gives an empty string, the reverse of StringToDate.
		/// </summary>
		private string DateToString(DateTime date)
		{return DateToString(date, true);
		}

		/// <summary>
		/// With bdFormat false, this uses the short date form of the current culture, for display
		/// text.
		/// </summary>
		private string DateToString(DateTime date, bool bdFormat)
		{
			if(date != DateTime.MinValue)
			{
				if(bdFormat)
					return Conversor.DateToString(date);
				else
					return date.ToShortDateString();
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Null or empty maps back to MinValue, so an empty ValueDate element reads as unset.
		/// </summary>
		private DateTime StringToDate(string date)
		{
			if(string.IsNullOrEmpty(date))
				return DateTime.MinValue;
			else
				return Conversor.StringToDate(date);
		}


		/// <summary>
		/// Builds display text: a heading for add and delete, then the employee as id and name, or
		/// the unknown-employee text. For Modify there is no heading, and each of date, time, value
		/// date and event gets either a changed line with the old and new values or an unchanged
		/// line with the old value.
		/// </summary>
		public string BuildPetitionString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			string employee;
			if(Employees != null  && Employees.ContainsKey(m_keyEmployeeId))
				employee = Employees[m_keyEmployeeId];
			else
				employee = NorreTra.Idioma.GeneralTexts.UnknownEmployee;
			switch(Action)
			{
				case PetitionAction.AddNew :
					sb.AppendLine(TelneBex.Idioma.PetitionTexts.AddPunch);
					sb.AppendLine(String.Format(NorreTra.Idioma.GeneralTexts.Employee + ": {0} - {1}", m_keyEmployeeId, employee));
					sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.PunchDate, m_keyDate));
					sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.PunchTime, m_keyTime));
					break;
				case PetitionAction.Delete :
					sb.AppendLine(TelneBex.Idioma.PetitionTexts.DeletePunch);
					sb.AppendLine(String.Format(NorreTra.Idioma.GeneralTexts.Employee + ": {0} - {1}", m_keyEmployeeId, employee));
					// Delete formats the date explicitly as day/month/year, while AddNew passes
					// the DateTime to the format string as it is.
					sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.PunchDate, m_keyDate.ToString("dd/MM/yyyy")));
					sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.PunchTime, m_keyTime));
					break;
				case PetitionAction.Modify :
					sb.AppendLine(String.Format(NorreTra.Idioma.GeneralTexts.Employee + ": {0} - {1}", m_keyEmployeeId, employee));
					string oldEvent, newEvent;
					// Events are shown as id and name, with the unknown-event text when the id is
					// not in Events.
					if(m_oldEventId != null && Events.ContainsKey(m_oldEventId))
						oldEvent = String.Format("{0} - {1}", m_oldEventId, Events[m_oldEventId]);
					else
						oldEvent = String.Format("{0} - {1}", m_oldEventId, NorreTra.Idioma.GeneralTexts.UnknownEvent);
					if(Events.ContainsKey(m_newEventId))
						newEvent = String.Format("{0} - {1}", m_newEventId, Events[m_newEventId]);
					else
						newEvent = String.Format("{0} - {1}", m_newEventId, NorreTra.Idioma.GeneralTexts.UnknownEvent);
					if(m_oldDate != m_newDate)
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.ModifyDate, m_oldDate.ToShortDateString(), m_newDate.ToShortDateString()));
					else
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.UnmodifiedDate, m_oldDate.ToShortDateString()));
					if(m_oldTime != m_newTime)
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.ModifyTime, m_oldTime.ToString(), m_newTime.ToString()));
					else
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.UnmodifiedTime, m_oldTime.ToString()));
					// Value dates use the display form of DateToString, so an unset one prints as
					// empty.
					if(m_oldValueDate != m_newValueDate)
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.ModifyValueDate, DateToString(m_oldValueDate, false), DateToString(m_newValueDate, false)));
					else
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.UnmodifiedValueDate, DateToString(m_oldValueDate, false)));
					if(m_oldEventId != m_newEventId)
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.ModifyEvent, oldEvent, newEvent));
					else
						sb.AppendLine(String.Format(TelneBex.Idioma.PetitionTexts.UnmodifiedEvent, oldEvent));
					break;
			}
			return sb.ToString();
		}

		#endregion
	}
}
