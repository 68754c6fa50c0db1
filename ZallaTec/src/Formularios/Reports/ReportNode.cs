/*
 * A report entry in the tree: a child node that takes its report type id from its parent type node
 * and carries its own report and user ids.
 */
using Aga.Controls.Tree;

namespace ZallaTec.Formularios.Reports {
	
	public class ReportNode : ReportTypeNode {
		
		#region Variables Privadas
		private string m_reportId;
		private string m_userId;
		#endregion
		
		#region Constructor
		/// <summary>
		/// parent must not be null, since its ReportTypeId is read; that id is copied once, so a
		/// later change on the parent does not reach this node.
		/// </summary>
		public ReportNode(ReportTypeNode parent) {
			base.Parent = parent ;
			m_reportTypeId = parent.ReportTypeId ;
		}
		#endregion
		
		#region Propiedades
		public string ReportId {
			get {
				return m_reportId ;
			}
			set {
				m_reportId = value ;
			}
		}
		
		public string UserId {
			get {
				return m_userId ;
			}
			set {
				m_userId = value ;
			}
		}
		#endregion
	}
}
