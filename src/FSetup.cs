/*
 * Shows every row of tb_tag as a checkable list and writes each check back as that row's
 * frequentflg. Load reads the rows in id order and keeps each row's id in the item's Tag, which
 * saving uses to pick the row. Saving runs one UPDATE per item and then closes the form. On either
 * close, FSetup_FormClosed reloads the main form, so its frequent item list reflects the saved
 * flags.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

namespace edinet2csv
{
	public partial class FSetup : Form
	{
		private FMain m_fmain = null;

		public FSetup()
		{
			InitializeComponent();
		}

		public void setmainform(FMain in_fmain)
		{
			m_fmain = in_fmain;
		}

		/// <summary>
		/// 開く。全タグを表示し、頻繁に使用する項目にチェックを付ける。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FSetup_Load(object sender, EventArgs e)
		{
			OleDbConnection conn = CDatabase.GetMdbConnection();
			// Without a connection the list stays empty, and saving then skips the update
			// entirely.
			if (conn == null)
				return;

			OleDbCommand cmd = new OleDbCommand();
			cmd.Connection = conn;
			cmd.CommandText = "SELECT id, name_space, tag, label2, frequentflg FROM tb_tag ORDER BY id;";
			OleDbDataReader dr = cmd.ExecuteReader();
			while (dr.Read())
			{
				ListViewItem item = new ListViewItem(new string[] {
					dr.GetString(dr.GetOrdinal("label2")),
					dr.GetString(dr.GetOrdinal("name_space")) + ":" + dr.GetString(dr.GetOrdinal("tag")) });
				// savebutton_Click casts Tag back to int, so it must keep holding the int id.
				item.Tag = dr.GetInt32(dr.GetOrdinal("id"));
				item.Checked = dr.GetBoolean(dr.GetOrdinal("frequentflg"));
				taglistview.Items.Add(item);
			}
			dr.Close();
			dr.Dispose();

			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}

		/// <summary>
		/// 保存押下。各タグの頻繁に使用する項目フラグを書き込む。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void savebutton_Click(object sender, EventArgs e)
		{
			OleDbConnection conn = CDatabase.GetMdbConnection();
			if (conn != null)
			{
				OleDbCommand cmd = new OleDbCommand();
				cmd.Connection = conn;
				// OleDb binds ? placeholders by position, not by name, so the parameters must be
				// added as frequentflg then id.
				cmd.CommandText = "UPDATE tb_tag SET frequentflg = ? WHERE id = ?;";
				foreach (ListViewItem item in taglistview.Items)
				{
					cmd.Parameters.AddWithValue("@frequentflg", item.Checked);
					cmd.Parameters.AddWithValue("@id", (int)item.Tag);
					cmd.ExecuteNonQuery();
					// Cleared so each execution carries only this item's two values instead of
					// piling them up across items.
					cmd.Parameters.Clear();
				}

				cmd.Dispose();
				conn.Close();
				conn.Dispose();
			}

			// Closes even when no connection was made, so the main form still comes back.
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
		private void FSetup_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (m_fmain != null)
			{
				m_fmain.updatelist();
				m_fmain.Show();
			}
		}
	}
}
