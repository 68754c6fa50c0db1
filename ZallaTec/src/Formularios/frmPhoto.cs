/*
 * Shows one attendance photo in a single shared window. The photo is either passed in directly or
 * read from a per-company photo table by employee, date and hour. Both GetInstance overloads
 * create the form lazily and then load the image, so repeated calls reuse the same window until
 * ClearInstance resets the field.
 */
namespace ZallaTec.Formularios
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using BD;
  using NorreTra.ExtensionMethods;
  using ExtensionMethods;
using DrasaNix;

  public class frmPhoto : TelneBex.EnterpriseTemplate
  {
    #region Properties
    /// <summary>
    /// Shared by both GetInstance overloads; null before the first call and after ClearInstance.
    /// </summary>
    private static frmPhoto m_instance;
    private PictureBox m_pcAttPhoto;
    #endregion
    #region Instance 
    public static frmPhoto GetInstance(string employeeId, string date, string hour)
    {
      if (m_instance == null)
      {
        CreateInstance();
      }
      m_instance.LoadPhoto(employeeId, date, hour);

      return m_instance;
    }
    public static frmPhoto GetInstance(System.Drawing.Image photo)
    {
      if (m_instance == null)
      {
        CreateInstance();
      }
      m_instance.LoadPhoto(photo);

      return m_instance;
    }

    private static void CreateInstance()
    {
      m_instance = new frmPhoto();
    }

    protected override void ClearInstance()
    {
      m_instance = null;
    }
    #endregion

    #region Constructores
    private frmPhoto()
    {
      InitializeComponent();
    }
    #endregion

    #region Metodos
    public void LoadPhoto(string employeeId, string date, string hour)
    {
      // The table name gets Template.companyId appended, and each value is quoted after EscapeSql
      // doubles its apostrophes.
      var db = IDB.Create(string.Format("SELECT * FROM FICHAJES_FOTOS{0} WHERE IdEmpleado='{1}' AND FechaOriginal='{2}' AND HoraOriginal='{3}'", Template.companyId, EscapeSql(employeeId), EscapeSql(date), EscapeSql(hour)));

      // If several rows match, the last photo read is the one shown; if none match, the previous
      // image stays.
      while (db.Read())
      {
        m_pcAttPhoto.Image = db.GetFoto("Foto").SetTo43Ratio();
      }
      db.CloseReader();
      // The error text comes from the static IDB.Err, not from this db object.
      if (db.HasErrors)
      {
        MessageBox.Show(BD.IDB.Err.Description);
      }
    }

    public void LoadPhoto(System.Drawing.Image photo )
    {
      m_pcAttPhoto.Image = photo;
    }

    private static string EscapeSql(string value)
    {
      // A null value becomes empty; for example, O'Neil becomes O''Neil.
      return (value ?? string.Empty).Replace("'", "''");
    }
    
    #endregion
    
    #region Dispose
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    #endregion

    #region Codigo generado por el Diseñador de Windows Forms
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Metodo necesario para admitir el Diseñador, no se puede modificar
    /// el contenido del metodo con el editor de código.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmPhoto));
      this.m_pcAttPhoto = new System.Windows.Forms.PictureBox();
      ((System.ComponentModel.ISupportInitialize)(this.m_pcAttPhoto)).BeginInit();
      this.SuspendLayout();
      // m_pcAttPhoto
      resources.ApplyResources(this.m_pcAttPhoto, "m_pcAttPhoto");
      this.m_pcAttPhoto.Name = "m_pcAttPhoto";
      this.m_pcAttPhoto.TabStop = false;
      // frmPhoto
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.m_pcAttPhoto);
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "frmPhoto";
      ((System.ComponentModel.ISupportInitialize)(this.m_pcAttPhoto)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

  }
}
