/*
 * Lets the user change the settings that CConst stores: the database file, the XBRL file
 * extension, the EDINET code file and the list of report labels. Nothing is written back until
 * saving, and saving only happens once CDatabase confirms that the chosen database can be
 * connected. On load, the report list is read into m_reportlabelarraylist, and FReportLabelEdit is
 * given that same ArrayList to change while this form hides. Both buttons close the form, and
 * FormClosed then refreshes and shows again the main form given to setmainform.
 */
using System;
using System.Windows.Forms;

namespace edinet2csv
{
	public partial class FOption : Form
	{
		/// <summary>
		/// Main form to refresh and show again on close; if it stays null, closing shows nothing.
		/// </summary>
		private FMain m_fmain = null;
		/// <summary>
		/// 報告書一覧。FReportLabelEdit が同じ一覧を直接変更する。
		/// </summary>
		private System.Collections.ArrayList m_reportlabelarraylist = null;

		public FOption()
		{
			InitializeComponent();
		}

		public void setmainform(FMain in_fmain)
		{
			m_fmain = in_fmain;
		}

		/// <summary>
		/// 報告書一覧を表示する。
		/// </summary>
		public void setreportlabellistview()
		{
			// Clearing first lets this run again after every edit without doubling rows; each
			// row's label then name matches the two column headers.
			reportlabellistview.Items.Clear();
			// Needs FOption_Load to have filled m_reportlabelarraylist first.
			foreach (CConst.SReportLabel reportLabel in m_reportlabelarraylist)
			{
				reportlabellistview.Items.Add(new ListViewItem(new string[] { reportLabel.label, reportLabel.name }));
			}
		}

		/// <summary>
		/// 開く
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FOption_Load(object sender, EventArgs e)
		{
			mdbtextbox.Text = CConst.getmdbfilename();
			extensiontextbox.Text = CConst.getextension();
			edinetcodetextbox.Text = CConst.getedinetcodefilename();

			// Edits stay only in this in-memory list until savebutton_Click writes it, so
			// cancelling drops them.
			CConst.readreportlabelfromregistry(out m_reportlabelarraylist);
			setreportlabellistview();
		}

		/// <summary>
		/// 追加押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void addbutton_Click(object sender, EventArgs e)
		{
			showreportlabeledit(-1);
		}

		/// <summary>
		/// 編集押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void editbutton_Click(object sender, EventArgs e)
		{
			// MultiSelect is off, so at most one index is selected; with none selected there is
			// nothing to edit.
			if (reportlabellistview.SelectedIndices.Count == 0)
				return;

			showreportlabeledit(reportlabellistview.SelectedIndices[0]);
		}

		/// <summary>
		/// 報告書の編集画面を開く。閉じると setreportlabellistview が呼ばれ、この画面が再表示される。
		/// </summary>
		/// <param name="in_index">-1 は追加</param>
		private void showreportlabeledit(int in_index)
		{
			FReportLabelEdit form_edit = new FReportLabelEdit();
			form_edit.setoptionform(this);
			form_edit.setindex(in_index);
			// The editor gets this instance rather than a copy, and whatever it leaves in the list
			// is what savebutton_Click later writes.
			form_edit.setreportlabelarraylist(m_reportlabelarraylist);

			// Hidden rather than closed, so this form, its text boxes and its list live on until
			// the editor returns.
			Hide();
			form_edit.Show();
		}

		/// <summary>
		/// 保存押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void savebutton_Click(object sender, EventArgs e)
		{
			// Checked before any setter runs, so a refused database leaves every stored setting as
			// it was and keeps this form open.
			if (CDatabase.isconnectable(mdbtextbox.Text) == false)
			{
				MessageBox.Show("データベースファイル「" + mdbtextbox.Text + "」に接続できません。", CConst.APPLICATION_NAME, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			CConst.setmdbfilename(mdbtextbox.Text);
			CConst.setextension(extensiontextbox.Text);
			CConst.setedinetcodefilename(edinetcodetextbox.Text);
			CConst.writereportlabeltoregistry(m_reportlabelarraylist);

			// Close raises FOption_FormClosed, so the main form reloads with the settings just
			// written.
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
			Close();
			Dispose();
		}

		/// <summary>
		/// 保存でもキャンセルでも、メイン画面を読み込み直して再表示する。
		/// </summary>
		private void FOption_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_fmain != null)
			{
				m_fmain.updatelist();
				m_fmain.Show();
			}
		}
	}
}
