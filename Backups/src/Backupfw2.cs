/*
 * Exports database tables to a text stream and restores them from it. WriteData writes a "Tabla:"
 * header and then one line per row. In each row, character 2 separates a field name from its value
 * and character 1 ends each pair, and a final line holding character 1 closes the table.
 * RestoreTable reads rows until the next line starts with character 1 or the stream ends,
 * replacing the table's contents in one transaction. Table names get companyId appended, except
 * that the first WriteData overload and RestoreTable leave users and privileges_companies
 * unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

using BD;

namespace Backups
{
	public class Backupfw2
	{
		private const char splitter = (char)1;
		private const char asignation = (char)2;
		private string companyId;

		public Backupfw2()
		{
		}

		public Backupfw2(string Id)
		{
			companyId = Id;
		}

		/// <summary>
		/// Picks the text form by the runtime type of the stored value. Booleans become "0" or "1",
		/// and doubles have commas turned into dots, so 3,5 is written as 3.5. Bytes go through
		/// GetInt, byte arrays are read as a picture and written as JPEG Base64, and anything else
		/// uses ToString.
		/// </summary>
		private string ReadData(IDB dr, string field)
		{
			switch (dr.GetData(field).GetType().ToString())
			{
				case "System.String":
					return dr.GetString(field);
				case "System.Boolean":
					if (!dr.GetBool(field))
						return "0";
                    return "1";
				case "System.Double":
					return dr.GetData(field).ToString().Replace(",", ".");
				case "System.Byte":
					return dr.GetInt(field).ToString();
				case "System.Byte[]":
					return ImageToBase64(dr.GetFoto(field), ImageFormat.Jpeg);
				default:
					return dr.GetData(field).ToString();
			}
		}

		public bool WriteData(StreamWriter file, string table)
		{
			int i = 0;
			string field = string.Empty;
			file.WriteLine("Tabla:{0}", table);

			IDB dr;
			// Every other name gets the suffix, e.g. "clients" with companyId "3" reads
			// "clients3".
			if (table == "users" || table == "privileges_companies")
				dr = IDB.Create(string.Format("SELECT * FROM {0}", table));
			else
				dr = IDB.Create(string.Format("SELECT * FROM {0}", table + companyId));

			while (dr.Read())
			{
				string fieldData = null;
				bool fieldsWritten = false;
				for (i = 0; i < dr.FieldCount; i++)
				{
					field = dr.GetFieldName(i);
					fieldData = ReadData(dr, field);
					// Null or empty values are not written, and a row with no written values
					// produces no line at all.
					if (!string.IsNullOrEmpty(fieldData))
					{
						file.Write(field);
						file.Write(asignation);
						file.Write(fieldData);
						file.Write(splitter);
						fieldsWritten = true;
					}
				}
				if (fieldsWritten)
				{
					file.WriteLine();
				}
			}
			// This line starts with character 1, so Peek returns 1 there and RestoreTable's read
			// loop stops.
			file.WriteLine(splitter);
			dr.CloseReader();

			try
			{
				file.Flush();
				// Success means the reader reports no errors; an IOException during Flush instead
				// records error code 5 and returns false.
				return !dr.HasErrors;
			}
			catch (IOException e)
			{
				IDB.Err.Code = "5";
				IDB.Err.Description = e.Message;
				return false;
			}
		}

		public bool WriteData(StreamWriter file, string table, string[] ignoredFields)
		{
			file.WriteLine("Tabla:{0}", table);

			// Unlike the other overload, this one appends companyId to every table name.
			IDB dr = IDB.Create(string.Format("SELECT * FROM {0}", table + companyId));
			while (dr.Read())
			{
				string fieldData = null;
				bool fieldsWritten = false;
				for (int i = 0; i < dr.FieldCount; i++)
				{
					string field = dr.GetFieldName(i);
					if (!isIgnored(ignoredFields, field))
					{
						fieldData = ReadData(dr, field);
						if (!string.IsNullOrEmpty(fieldData))
						{
							file.Write(field);
							file.Write(asignation);
							file.Write(fieldData);
							file.Write(splitter);
							fieldsWritten = true;
						}
					}
				}
				if (fieldsWritten)
				{
					file.WriteLine();
				}
			}
			file.WriteLine(splitter);
			dr.CloseReader();

			try
			{
				file.Flush();
				return !dr.HasErrors;
			}
			catch (IOException e)
			{
				IDB.Err.Code = "5";
				IDB.Err.Description = e.Message;
				return false;
			}
		}

		/// <summary>
		/// Exact, case-sensitive match against each ignored name.
		/// </summary>
		private bool isIgnored(string[] ignoredFields, string field)
		{
			foreach (string fieldToIgnore in ignoredFields)
			{
				if (fieldToIgnore == field)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Opens the file as UTF-8. Access denial records error code 7 and any other failure
		/// records code 2; in both cases stream is null and false is returned.
		/// </summary>
		private bool OpenFile(string path, out StreamReader stream)
		{
			try
			{
				stream = new StreamReader(path, Encoding.UTF8);
				return true;
			}
			catch (UnauthorizedAccessException e)
			{
				stream = null;
				IDB.Err.Code = "7";
				IDB.Err.Description = e.Message;
			}
			catch (Exception e)
			{
				stream = null;
				IDB.Err.Code = "2";
				IDB.Err.Description = e.Message;
			}
			return false;
		}

		public string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
		{
			// A null image yields an empty string, which WriteData then skips as a missing value.
			if (image == null)
				return string.Empty;
			using (MemoryStream ms = new MemoryStream())
			{
				// Convert Image to byte[]
				image.Save(ms, format);
				return Convert.ToBase64String(ms.ToArray());
			}
		}

		public bool RestoreTable(ref StreamReader file, string table)
		{
			return RestoreTable(ref file, table, null);
		}

		public bool RestoreTable(ref StreamReader file, string table, string[] ignoredColumns)
		{
			string line = string.Empty, pKeyName = string.Empty;
			string[] fields;
			string[] data;
			System.Collections.Generic.List<string> fieldsList = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> datasList = new System.Collections.Generic.List<string>();
			int i, j;
			bool r;
			IDB idb = IDB.Create();
			string codigo = string.Empty;
			string fieldImage = "Foto";
			Image foto = null;

			if (table != "users" && table != "privileges_companies")
				table += companyId;

			// The table is cleared through TransactionDelete before any row is saved; a false
			// result skips the loop and leads to RollbackTransaction.
			r = idb.TransactionDelete(table);
			// Peek returns -1 at the end of the stream and 1 at the closing splitter line, so the
			// loop stops at either.
			while (r && file.Peek() > 1)
			{
				line = file.ReadLine();
				// A value with line breaks spans several physical lines. These are joined with
				// CRLF until a line ends in the pair terminator.
				while (line[line.Length - 1] != splitter && file.Peek() > 1)
				{
					line = line + "\r\n" + file.ReadLine();
				}
				fields = line.Split(splitter);
				int fieldsLen = 0;
				fieldsList.Clear();
				datasList.Clear();
				foto = null;
				for (i = 0; i < fields.Length; i++)
				{
					data = fields[i].Split(asignation);
					bool ignored = false;
					// Only pieces that split into exactly a name and a non-empty value are kept,
					// so the empty piece after the last terminator is dropped.
					if (data.Length == 2 && !string.IsNullOrEmpty(data[1]))
					{
						for (int k = 0; ignoredColumns != null && k < ignoredColumns.Length; k++)
						{
							if (ignoredColumns[k] == data[0])
								ignored = true;
						}
						if (!ignored)
						{
							fieldsList.Add(data[0]);
							// The text [line] in a value is turned back into CRLF.
							datasList.Add(data[1].Replace("[line]", "\r\n"));
							fieldsLen++;
						}
					}
				}
				// A row whose pairs were all ignored or empty is not saved.
				if (fieldsLen != 0)
				{
					r = idb.TransactionSave(table, fieldsList.ToArray(), datasList.ToArray(), false);
				}
				if (r && foto != null)
				{
					r = idb.TransactionalPictureBoxToBD(foto, table, fieldImage, "WHERE Codigo = '" + codigo + "'");
				}
			}
			// Commits only if every step succeeded; a failed commit also falls through to
			// rollback.
			if (r)
			{
				r = idb.CommitTransaction();
			}
			if (!r)
				idb.RollbackTransaction();
			return r;
		}

		/// <summary>
		/// Returns null instead of throwing when the string is not valid Base64 or does not hold a
		/// readable image.
		/// </summary>
		public Image Base64ToImage(string base64String)
		{
			Image image;
			// Convert Base64 String to byte[]
			try
			{
				byte[] imageBytes = Convert.FromBase64String(base64String);
				MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
				// Convert byte[] to Image
				ms.Write(imageBytes, 0, imageBytes.Length);
				image = Image.FromStream(ms, true);
			}
			catch
			{
				image = null;
			}
			return image;
		}
	}
}
