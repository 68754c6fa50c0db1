/*
 * A tree node for a report type, drawn gray by default, holding a type id and a description;
 * ReportNode derives from it and fills the same type id field.
 */
using System.Drawing;
using Aga.Controls.Tree;

namespace ZallaTec.Formularios.Reports {
	
	public class ReportTypeNode : Node {
		
		#region Variables Protegidas
		protected string m_description;
		protected string m_reportTypeId;
		#endregion
		
		#region Constructor
		public ReportTypeNode() {
			this.ForeColor = Color.Gray ;
		}
		#endregion
		
		#region Propiedades
		public string ReportTypeId {
			get {
				return m_reportTypeId ;
			}
			set {
				m_reportTypeId = value ;
			}
		}
		
		public string Description {
			get {
				return m_description ;
			}
			set {
				m_description = value ;
				// Tells the tree model this node changed so views show the new description;
				// setting ReportTypeId sends no such notice.
				base.NotifyModel() ;
			}
		}
		#endregion
	}
}
