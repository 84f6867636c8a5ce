/*
 * A dialog that adds, edits or deletes one report label entry in a list shared with the option
 * form. Before showing it, the caller sets the list, an index (-1 means a new entry) and the
 * option form. Changes are made in place on that list rather than in the registry. When the dialog
 * closes, the option form's list view is refreshed and the option form is shown again.
 */
using System;
using System.Windows.Forms;

namespace edinet2csv
{
	public partial class FReportLabelEdit : Form
	{
        private FOption m_foption = null;
		private System.Collections.ArrayList m_reportlabelarraylist = null;
		/// <summary>
		/// -1 means a new entry: Load hides the delete button, and Save appends.
		/// </summary>
		private int m_index = -1;
		
		public FReportLabelEdit()
		{
			InitializeComponent();
		}

        public void setoptionform(FOption in_foption)
        {
            m_foption = in_foption;
        }

		public void setindex(int in_index)
		{
			m_index = in_index;
		}
		
		public void setreportlabelarraylist(System.Collections.ArrayList in_reportlabelarraylist)
		{
			// The list is kept by reference, so saving or deleting changes the caller's list
			// directly.
			m_reportlabelarraylist = in_reportlabelarraylist;
		}

		/// <summary>
		/// 開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FReportLabelEdit_Load(object sender, EventArgs e)
		{
			if (m_index == -1)
			{
				deletebutton.Visible = false;
				return;
			}

			// If the index is out of range, the text boxes stay empty.
			if (m_reportlabelarraylist != null && 0 <= m_index && m_index < m_reportlabelarraylist.Count)
			{
				CConst.SReportLabel reportLabel = (CConst.SReportLabel)m_reportlabelarraylist[m_index];
				
				labeltextbox.Text = reportLabel.label;
				nametextbox.Text = reportLabel.name;
			}
		}

		/// <summary>
		/// 保存を押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void savebutton_Click(object sender, EventArgs e)
		{
            if (m_reportlabelarraylist != null)
			{
				CConst.SReportLabel newReportLabel = new CConst.SReportLabel();
				newReportLabel.label = labeltextbox.Text;
				newReportLabel.name = nametextbox.Text;
				
				if (newReportLabel.label == "")
				{
					MessageBox.Show("設定値を指定してください。", CConst.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				if (newReportLabel.name == "")
				{
					MessageBox.Show("報告書名称を指定してください。", CConst.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				int i = 0;
				foreach (CConst.SReportLabel reportLabel in m_reportlabelarraylist)
				{
					// The entry being edited is skipped by position, so saving it unchanged still
					// passes. Label and name must each be unique among all the other entries.
					if (i != m_index)
					{
						if (reportLabel.label == newReportLabel.label)
						{
							MessageBox.Show("設定値「" + newReportLabel.label + "」は重複しています。",
								CConst.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}

						if (reportLabel.name == newReportLabel.name)
						{
							MessageBox.Show("報告書名称「" + newReportLabel.name + "」は重複しています。",
								CConst.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
							return;
						}
					}
					i++;
				}
				

				// An index that is out of range, with valid input, closes the dialog without
				// changing the list.
				if (m_index == -1)
				{
					m_reportlabelarraylist.Add(newReportLabel);
				}
				else if (0 <= m_index && m_index < m_reportlabelarraylist.Count)
				{
					m_reportlabelarraylist[m_index] = newReportLabel;
				}
			}

            // Closing raises FormClosed, which refreshes the option form from the list just
            // edited.
            Hide();
            Close();
            Dispose();
        }

		/// <summary>
		/// キャンセル押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cancelbutton_Click(object sender, EventArgs e)
		{
            Hide();
            Close();
            Dispose();
        }

        private void FReportLabelEdit_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every kind of close, including cancel and delete, so the option form comes
            // back each time.
            if (m_foption != null)
            {
                m_foption.setreportlabellistview();
                m_foption.Show();
            }
        }

		/// <summary>
		/// 削除押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void deletebutton_Click(object sender, EventArgs e)
		{
			// No is the default button, so pressing Enter does not delete.
			DialogResult result = MessageBox.Show("削除してもよろしいですか？", CConst.APPLICATION_NAME,
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
			if (result == DialogResult.No)
				return;
			
			if (m_reportlabelarraylist != null && 0 <= m_index && m_index < m_reportlabelarraylist.Count)
			{
				m_reportlabelarraylist.RemoveAt(m_index);
			}
			
			Close();
			Dispose();
		}	
	}
}
