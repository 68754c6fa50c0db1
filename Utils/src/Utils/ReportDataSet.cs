using System;
using System.Data;
using System.Collections.Generic;

namespace Utils
{
	/// <summary>
	/// Collects report rows in one table "LISTADOS" and writes them as Listado.xml.
	/// </summary>
	public class ReportDataSet
	{
		private DataSet ds;

		public ReportDataSet()
		{
		}

		/// <summary>
		/// Liberamos recursos
		/// </summary>
		~ReportDataSet()
		{
			if (ds != null)
			{
				ds.Dispose();
				ds = null;
			}
		}
		/// <summary>
		/// Empezar
		/// </summary>
		public void Start()
		{
			// Start must come before Write; it drops any rows already collected.
			if (ds != null)
				ds.Dispose();

			ds = new DataSet("Datos");
			CreateTable();
		}

		/// <summary>
		/// Creamos la tabla
		/// </summary>
		private void CreateTable()
		{
			DataTable dt = new DataTable("LISTADOS");  //Define la tabla del dataset
			dt.Columns.Add("Clave");
			dt.Columns.Add("Id", System.Type.GetType("System.Int32"));
			dt.Columns.Add("Codigo");

			// Fixed columns "0" to "100", 101 in all, besides Clave, Id and Codigo.
			for (int i = 0; i <= 100; i++)
			{
				dt.Columns.Add(i.ToString());   //Define los campos del formulario
			}

			ds.Tables.Add(dt);				//Añadimos la tabla al Dataset
		}

		/// <summary>
		/// Escritura en el dataset
		/// </summary>
		public bool Write(string[] fields, string[] values)
		{
			DataRow rw = ds.Tables["LISTADOS"].NewRow();   //Nueva fila

			// Every field name must be an existing column and values needs at least as many items
			// as fields, or this throws.
			for (int i = 0; i < fields.Length; i++)         //Añadimos los datos
			{
				rw[fields[i]] = values[i];
			}
			ds.Tables["LISTADOS"].Rows.Add(rw);            //Añadimos la fila a la tabla

			return true;
		}

		/// <summary>
		/// Escritura en el dataset
		/// </summary>
		public bool Write(List<string> fields, List<string> values)
		{
			// Rebuilds the table after the DataSet setter supplied a set without tables; with ds
			// null this throws.
			if (ds.Tables.Count == 0)
				CreateTable();

			DataRow rw = ds.Tables["LISTADOS"].NewRow();   //Nueva fila

			for (int i = 0; i < fields.Count; i++)          //Añadimos los datos
			{
				rw[fields[i]] = values[i];
			}
			ds.Tables["LISTADOS"].Rows.Add(rw);            //Añadimos la fila a la tabla

			return true;
		}

		/// <summary>
		/// Cerrar dataset
		/// </summary>
		public void Close()
		{
			ds.Dispose();
			ds = null;
		}
		/// <summary>
		/// Escribimos el XML
		/// </summary>
		public void Flush()
		{
			// IgnoreSchema writes only the rows, so column types are lost in the XML.
			ds.WriteXml(IniFiles.AppPath + "Listado.xml", System.Data.XmlWriteMode.IgnoreSchema);
		}

		/// <summary>
		/// Verdadero si contien filas el dataset
		/// </summary>
		public bool HasRows
		{
			get { return ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0; }
		}

		/// <summary>
		/// Dataset completo
		/// </summary>
		public DataSet DataSet
		{
			get { return ds; }
			set { ds = value; }
		}
	}
}
