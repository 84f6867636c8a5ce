/*
 * Main window for choosing which fields go into a CSV export and for starting that export over the
 * files under a folder. The user builds an ordered export list by moving fields between two lists:
 * m_exportfieldlist holds the chosen fields in output order, and m_frequentfieldlist holds the
 * remaining frequently used fields. updatelist loads the saved paths, both field lists and the
 * report names from an OLE DB database and the registry. saveexportfields writes the paths and the
 * export order back before an export, on quit, and before the setup or option form opens. Each
 * list box shows label2 of its ArrayList entry at the same index, so every move or reorder must
 * update both in step.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Text;
using System.Data.SqlClient;
using System.IO;


namespace edinet2csv
{
	/// <summary>
	/// The form hides itself while FSetup or FOption is open and passes itself to them through
	/// setmainform.
	/// </summary>
	public class FMain : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListBox ExportFieldListBox;
		private System.Windows.Forms.ListBox FrequentFieldListBox;
		private System.Windows.Forms.Button upbutton;
		private System.Windows.Forms.Button removebutton;
		private System.Windows.Forms.Button addbutton;
		private System.Windows.Forms.Button downbutton;
		private System.Windows.Forms.TextBox edinettextbox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Button edinetbrowsebutton;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button csvbrowsebutton;
		private System.Windows.Forms.TextBox csvtextbox;
		private System.Windows.Forms.Button quitbutton;
		private System.Windows.Forms.Button exportbutton;
		private System.Windows.Forms.Button setupbutton;
		private System.Windows.Forms.Button optionbutton;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckedListBox reportcheckedlistbox;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox ifrscheckbox;
		private System.Windows.Forms.CheckBox jpfrcheckbox;
		private System.Windows.Forms.CheckBox exclude_investment_corporation_checkbox;

		/// <summary>
		/// Chosen fields in export order; entry i matches ExportFieldListBox item i, and i becomes
		/// showorder when saved.
		/// </summary>
		private ArrayList m_exportfieldlist = new ArrayList();
		/// <summary>
		/// Frequently used fields that are not in the export list; the two lists never share a tag
		/// id after updatelist, and entries only move between them.
		/// </summary>
		private ArrayList m_frequentfieldlist = new ArrayList();
		/// <summary>
		/// Set by updatelist when no connection is returned; reported in FMain_Shown so the message
		/// appears once the window is visible.
		/// </summary>
		private bool m_dberror;

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.ExportFieldListBox = new System.Windows.Forms.ListBox();
			this.FrequentFieldListBox = new System.Windows.Forms.ListBox();
			this.upbutton = new System.Windows.Forms.Button();
			this.removebutton = new System.Windows.Forms.Button();
			this.addbutton = new System.Windows.Forms.Button();
			this.downbutton = new System.Windows.Forms.Button();
			this.edinettextbox = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.edinetbrowsebutton = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.csvbrowsebutton = new System.Windows.Forms.Button();
			this.csvtextbox = new System.Windows.Forms.TextBox();
			this.quitbutton = new System.Windows.Forms.Button();
			this.exportbutton = new System.Windows.Forms.Button();
			this.setupbutton = new System.Windows.Forms.Button();
			this.optionbutton = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.reportcheckedlistbox = new System.Windows.Forms.CheckedListBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.ifrscheckbox = new System.Windows.Forms.CheckBox();
			this.jpfrcheckbox = new System.Windows.Forms.CheckBox();
			this.exclude_investment_corporation_checkbox = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ExportFieldListBox
			// 
			this.ExportFieldListBox.FormattingEnabled = true;
			this.ExportFieldListBox.ItemHeight = 12;
			this.ExportFieldListBox.Location = new System.Drawing.Point(17, 25);
			this.ExportFieldListBox.Name = "ExportFieldListBox";
			this.ExportFieldListBox.Size = new System.Drawing.Size(377, 208);
			this.ExportFieldListBox.TabIndex = 0;
			this.ExportFieldListBox.SelectedIndexChanged += new System.EventHandler(this.ExportFieldListBox_SelectedIndexChanged);
			// 
			// FrequentFieldListBox
			// 
			this.FrequentFieldListBox.FormattingEnabled = true;
			this.FrequentFieldListBox.ItemHeight = 12;
			this.FrequentFieldListBox.Location = new System.Drawing.Point(585, 25);
			this.FrequentFieldListBox.Name = "FrequentFieldListBox";
			this.FrequentFieldListBox.Size = new System.Drawing.Size(377, 208);
			this.FrequentFieldListBox.TabIndex = 1;
			// 
			// upbutton
			// 
			this.upbutton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.upbutton.Location = new System.Drawing.Point(409, 32);
			this.upbutton.Name = "upbutton";
			this.upbutton.Size = new System.Drawing.Size(159, 33);
			this.upbutton.TabIndex = 2;
			this.upbutton.Text = "↑　出力項目を上へ移動";
			this.upbutton.UseVisualStyleBackColor = true;
			this.upbutton.Click += new System.EventHandler(this.upbutton_Click);
			// 
			// removebutton
			// 
			this.removebutton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.removebutton.Location = new System.Drawing.Point(408, 173);
			this.removebutton.Name = "removebutton";
			this.removebutton.Size = new System.Drawing.Size(160, 57);
			this.removebutton.TabIndex = 3;
			this.removebutton.Text = "→";
			this.removebutton.UseVisualStyleBackColor = true;
			this.removebutton.Click += new System.EventHandler(this.removebutton_Click);
			// 
			// addbutton
			// 
			this.addbutton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.addbutton.Location = new System.Drawing.Point(409, 110);
			this.addbutton.Name = "addbutton";
			this.addbutton.Size = new System.Drawing.Size(159, 57);
			this.addbutton.TabIndex = 4;
			this.addbutton.Text = "←";
			this.addbutton.UseVisualStyleBackColor = true;
			this.addbutton.Click += new System.EventHandler(this.addbutton_Click);
			// 
			// downbutton
			// 
			this.downbutton.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.downbutton.Location = new System.Drawing.Point(409, 71);
			this.downbutton.Name = "downbutton";
			this.downbutton.Size = new System.Drawing.Size(159, 33);
			this.downbutton.TabIndex = 5;
			this.downbutton.Text = "↓　出力項目を下へ移動";
			this.downbutton.UseVisualStyleBackColor = true;
			this.downbutton.Click += new System.EventHandler(this.downbutton_Click);
			// 
			// edinettextbox
			// 
			this.edinettextbox.Location = new System.Drawing.Point(110, 25);
			this.edinettextbox.Name = "edinettextbox";
			this.edinettextbox.Size = new System.Drawing.Size(476, 19);
			this.edinettextbox.TabIndex = 6;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(15, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(77, 12);
			this.label1.TabIndex = 7;
			this.label1.Text = "出力項目リスト";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(583, 9);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(129, 12);
			this.label2.TabIndex = 8;
			this.label2.Text = "頻繁に使用する項目リスト";
			// 
			// edinetbrowsebutton
			// 
			this.edinetbrowsebutton.Location = new System.Drawing.Point(601, 23);
			this.edinetbrowsebutton.Name = "edinetbrowsebutton";
			this.edinetbrowsebutton.Size = new System.Drawing.Size(75, 23);
			this.edinetbrowsebutton.TabIndex = 9;
			this.edinetbrowsebutton.Text = "参照";
			this.edinetbrowsebutton.UseVisualStyleBackColor = true;
			this.edinetbrowsebutton.Click += new System.EventHandler(this.edinetbrowsebutton_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(18, 28);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(86, 12);
			this.label3.TabIndex = 10;
			this.label3.Text = "EDINETフォルダ：";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(18, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(68, 12);
			this.label4.TabIndex = 13;
			this.label4.Text = "CSVファイル：";
			// 
			// csvbrowsebutton
			// 
			this.csvbrowsebutton.Location = new System.Drawing.Point(601, 59);
			this.csvbrowsebutton.Name = "csvbrowsebutton";
			this.csvbrowsebutton.Size = new System.Drawing.Size(75, 23);
			this.csvbrowsebutton.TabIndex = 12;
			this.csvbrowsebutton.Text = "参照";
			this.csvbrowsebutton.UseVisualStyleBackColor = true;
			this.csvbrowsebutton.Click += new System.EventHandler(this.csvbrowsebutton_Click);
			// 
			// csvtextbox
			// 
			this.csvtextbox.Location = new System.Drawing.Point(110, 61);
			this.csvtextbox.Name = "csvtextbox";
			this.csvtextbox.Size = new System.Drawing.Size(476, 19);
			this.csvtextbox.TabIndex = 11;
			// 
			// quitbutton
			// 
			this.quitbutton.Location = new System.Drawing.Point(887, 431);
			this.quitbutton.Name = "quitbutton";
			this.quitbutton.Size = new System.Drawing.Size(75, 23);
			this.quitbutton.TabIndex = 14;
			this.quitbutton.Text = "終了";
			this.quitbutton.UseVisualStyleBackColor = true;
			this.quitbutton.Click += new System.EventHandler(this.quitbutton_Click);
			// 
			// exportbutton
			// 
			this.exportbutton.Location = new System.Drawing.Point(17, 431);
			this.exportbutton.Name = "exportbutton";
			this.exportbutton.Size = new System.Drawing.Size(93, 23);
			this.exportbutton.TabIndex = 15;
			this.exportbutton.Text = "出力";
			this.exportbutton.UseVisualStyleBackColor = true;
			this.exportbutton.Click += new System.EventHandler(this.exportbutton_Click);
			// 
			// setupbutton
			// 
			this.setupbutton.Location = new System.Drawing.Point(126, 431);
			this.setupbutton.Name = "setupbutton";
			this.setupbutton.Size = new System.Drawing.Size(93, 23);
			this.setupbutton.TabIndex = 16;
			this.setupbutton.Text = "項目設定";
			this.setupbutton.UseVisualStyleBackColor = true;
			this.setupbutton.Click += new System.EventHandler(this.setupbutton_Click);
			// 
			// optionbutton
			// 
			this.optionbutton.Location = new System.Drawing.Point(236, 431);
			this.optionbutton.Name = "optionbutton";
			this.optionbutton.Size = new System.Drawing.Size(93, 23);
			this.optionbutton.TabIndex = 17;
			this.optionbutton.Text = "オプション設定";
			this.optionbutton.UseVisualStyleBackColor = true;
			this.optionbutton.Click += new System.EventHandler(this.optionbutton_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(17, 240);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 12);
			this.label5.TabIndex = 18;
			this.label5.Text = "出力報告書";
			// 
			// reportcheckedlistbox
			// 
			this.reportcheckedlistbox.FormattingEnabled = true;
			this.reportcheckedlistbox.Location = new System.Drawing.Point(19, 256);
			this.reportcheckedlistbox.Name = "reportcheckedlistbox";
			this.reportcheckedlistbox.Size = new System.Drawing.Size(224, 158);
			this.reportcheckedlistbox.TabIndex = 19;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.csvbrowsebutton);
			this.groupBox1.Controls.Add(this.edinettextbox);
			this.groupBox1.Controls.Add(this.edinetbrowsebutton);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.csvtextbox);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(269, 310);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(693, 104);
			this.groupBox1.TabIndex = 20;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "ファイル";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.ifrscheckbox);
			this.groupBox2.Controls.Add(this.jpfrcheckbox);
			this.groupBox2.Location = new System.Drawing.Point(269, 256);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(187, 48);
			this.groupBox2.TabIndex = 21;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "出力対象";
			// 
			// ifrscheckbox
			// 
			this.ifrscheckbox.AutoSize = true;
			this.ifrscheckbox.Location = new System.Drawing.Point(110, 19);
			this.ifrscheckbox.Name = "ifrscheckbox";
			this.ifrscheckbox.Size = new System.Drawing.Size(41, 16);
			this.ifrscheckbox.TabIndex = 1;
			this.ifrscheckbox.Text = "ifrs";
			this.ifrscheckbox.UseVisualStyleBackColor = true;
			// 
			// jpfrcheckbox
			// 
			this.jpfrcheckbox.AutoSize = true;
			this.jpfrcheckbox.Location = new System.Drawing.Point(20, 19);
			this.jpfrcheckbox.Name = "jpfrcheckbox";
			this.jpfrcheckbox.Size = new System.Drawing.Size(41, 16);
			this.jpfrcheckbox.TabIndex = 0;
			this.jpfrcheckbox.Text = "jpfr";
			this.jpfrcheckbox.UseVisualStyleBackColor = true;
			// 
			// exclude_investment_corporation_checkbox
			// 
			this.exclude_investment_corporation_checkbox.AutoSize = true;
			this.exclude_investment_corporation_checkbox.Location = new System.Drawing.Point(490, 275);
			this.exclude_investment_corporation_checkbox.Name = "exclude_investment_corporation_checkbox";
			this.exclude_investment_corporation_checkbox.Size = new System.Drawing.Size(255, 16);
			this.exclude_investment_corporation_checkbox.TabIndex = 22;
			this.exclude_investment_corporation_checkbox.Text = "投資法人（EDINETコードがGで始まるもの）を除く";
			this.exclude_investment_corporation_checkbox.UseVisualStyleBackColor = true;
			// 
			// FMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(985, 480);
			this.ControlBox = false;
			this.Controls.Add(this.exclude_investment_corporation_checkbox);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.reportcheckedlistbox);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.optionbutton);
			this.Controls.Add(this.setupbutton);
			this.Controls.Add(this.exportbutton);
			this.Controls.Add(this.quitbutton);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.downbutton);
			this.Controls.Add(this.addbutton);
			this.Controls.Add(this.removebutton);
			this.Controls.Add(this.upbutton);
			this.Controls.Add(this.FrequentFieldListBox);
			this.Controls.Add(this.ExportFieldListBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Edinet2Csv";
			this.Load += new System.EventHandler(this.FMain_Load);
			this.Shown += new System.EventHandler(this.FMain_Shown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public FMain()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		/// <summary>
		/// Settings are saved before the checks, so paths and field order persist even when
		/// validation stops the export.
		/// </summary>
		private void exportbutton_Click(object sender, System.EventArgs e)
		{
			// 外部情報の保存
			saveexportfields();

			// 入力チェック　出力フィールドの選択

			if(m_exportfieldlist.Count == 0)
			{
				MessageBox.Show("出力フィールドを選択してください。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// 入力チェック　報告書の選択

			if(reportcheckedlistbox.CheckedItems.Count == 0)
			{
				MessageBox.Show("出力報告書を選択してください。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// At least one of the two filing types must be selected, because doexport receives
			// both flags.
			if(jpfrcheckbox.Checked == false && ifrscheckbox.Checked == false)
			{
				MessageBox.Show("「jpfr」または「ifrs」を選択してください。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// 処理対象のファイル一覧を取得

			FProgress form_progress = new FProgress();
			form_progress.setmaxprogressvalue(1);
			form_progress.setmessage("処理ファイルを検索しています。");
			form_progress.Show();

			// Directory.GetFiles throws on an empty, missing or malformed path; the catch closes
			// the progress form before the message so it is not left open.
			string[] searchfiles = null;

			try
			{
				// SearchOption.AllDirectories includes every subfolder of the chosen folder.
				searchfiles = Directory.GetFiles(edinettextbox.Text, "*." + CConst.getextension(), SearchOption.AllDirectories);
			}
			catch
			{
				form_progress.Close();
				form_progress.Dispose();

				MessageBox.Show("EDINETフォルダのパスが不正です。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
				return;
			}

			// The one-step search progress is marked done here; CExport then drives the same form
			// through setprogressform.
			form_progress.setprogressvalue(1);


			CExport export = new CExport();
			export.setprogressform(form_progress);
			export.setexportfieldlist(m_exportfieldlist);
			
			// rindexlist holds the positions of checked reports in list order, e.g. reports A, B,
			// C with A and C checked give [0, 2]; positions follow the order read from the
			// registry in updatelist.
			int rindex = 0;
			ArrayList rindexlist = new ArrayList();

			foreach(object p in reportcheckedlistbox.Items)
			{
				foreach(object c in reportcheckedlistbox.CheckedItems)
				{
					if(p == c)
					{
						rindexlist.Add(rindex);
						break;
					}
				}

				rindex++;
			}

			export.setreportindexarraylist(rindexlist);


			int exportresult;
			try
			{
				// A return value of 0 means success; any other value, or an exception, shows the
				// failure message.
				exportresult = export.doexport(csvtextbox.Text, searchfiles, jpfrcheckbox.Checked, ifrscheckbox.Checked, exclude_investment_corporation_checkbox.Checked);
			}
			catch
			{
				// A file that cannot be read or written, such as a malformed XBRL file, fails the export.
				exportresult = -1;
			}

			form_progress.Close();
			form_progress.Dispose();

			if(exportresult == 0)
			{
				MessageBox.Show("CSVの出力が終了しました。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information);
			}
			else
			{
				MessageBox.Show("CSVの出力に失敗しました。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
			}
		}

		/// <summary>
		/// Returns without saving if no connection is available. The prepath table is emptied and
		/// refilled with one row, and the export table is rewritten with showorder equal to the
		/// list index, e.g. fields with ids 7 and 3 in that order give rows (0, 7) and (1, 3).
		/// </summary>
		private void saveexportfields()
		{
			// データベース接続

			System.Data.OleDb.OleDbConnection conn = CDatabase.GetMdbConnection();

			if(conn == null)
				return;

			string updatesql;

			// ファイル

			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = conn;

			// ファイル情報

			updatesql = "DELETE FROM tb_prepath;";

			cmd.CommandText = updatesql;
			cmd.ExecuteNonQuery();

			// OLE DB binds ? placeholders by position, so the AddWithValue order must match the
			// column order; the parameter names are not used for binding.
			updatesql = "INSERT INTO tb_prepath (csvpath, edinetpath) VALUES (?, ?);";

			cmd.CommandText = updatesql;
			cmd.Parameters.AddWithValue("@csvpath", csvtextbox.Text);
			cmd.Parameters.AddWithValue("@edinetpath", edinettextbox.Text);
			cmd.ExecuteNonQuery();
			// Clearing stops the two path parameters from being attached to the later DELETE and
			// INSERT commands.
			cmd.Parameters.Clear();

			// 出力フィールド

			updatesql = "DELETE FROM tb_export;";

			cmd.CommandText = updatesql;
			cmd.ExecuteNonQuery();

			for(int index = 0; index < m_exportfieldlist.Count; index++)
			{
				CExport.SExportField field = (CExport.SExportField)m_exportfieldlist[index];

				// Both values are integers, so they are concatenated into the statement directly.
				updatesql = "INSERT INTO tb_export (showorder, tagid) VALUES (" + index.ToString() + ", " + field.id.ToString() + ");";

				cmd.CommandText = updatesql;
				cmd.ExecuteNonQuery();
			}

			cmd.Dispose();
			conn.Close();
			conn.Dispose();
		}

		/// <summary>
		/// Both filing types start checked, and updatelist fills every list before the form is
		/// first shown.
		/// </summary>
		private void FMain_Load(object sender, System.EventArgs e)
		{
			// The CR LF pairs split the button caption over three lines.
			addbutton.Text = "←\r\n\r\n選択";
			removebutton.Text = "→\r\n\r\n選択解除";

			jpfrcheckbox.Checked = true;
			ifrscheckbox.Checked = true;

			updatelist();
		}

		/// <summary>
		/// Load runs before the window appears, so a database error found there is reported here
		/// instead.
		/// </summary>
		private void FMain_Shown(object sender, System.EventArgs e)
		{
			if(m_dberror)
			{
				MessageBox.Show(CConst.mdbpath() + "に接続できません。オプション設定にてデータベースファイル名を確認してください。",
								"edinet2csv",
								MessageBoxButtons.OK,
								MessageBoxIcon.Exclamation);
			}
		}

		private void edinetbrowsebutton_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog dialog = new FolderBrowserDialog();
			dialog.SelectedPath = edinettextbox.Text;

			if(dialog.ShowDialog() == DialogResult.OK)
			{
				edinettextbox.Text = dialog.SelectedPath;
			}
		}

		/// <summary>
		/// Settings are saved only when the user confirms the exit.
		/// </summary>
		private void quitbutton_Click(object sender, System.EventArgs e)
		{
			DialogResult result = MessageBox.Show("アプリケーションを終了してもよろしいですか？",
												  "edinet2csv",
												  MessageBoxButtons.YesNo,
												  MessageBoxIcon.Question);

			if(result == DialogResult.Yes)
			{
				saveexportfields();
				Application.Exit();
			}
		}

		private void csvbrowsebutton_Click(object sender, System.EventArgs e)
		{
			SaveFileDialog dialog = new SaveFileDialog();

			dialog.Filter = "CSV ファイル(*.csv)|*.csv";

			if(dialog.ShowDialog() == DialogResult.OK)
			{
				csvtextbox.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// Reloads the paths, both field lists and the report list, replacing whatever the form
		/// held. The export query keeps only tags whose frequentflg is true, ordered by showorder,
		/// so a saved export entry whose tag has lost that flag is dropped and disappears from the
		/// table at the next save. The second query's LEFT JOIN with Is Null selects frequent tags
		/// that have no export row, which keeps the two lists disjoint.
		/// </summary>
		public void updatelist()
		{
			// データベース接続

			System.Data.OleDb.OleDbConnection conn = CDatabase.GetMdbConnection();

			if(conn == null)
			{
				m_dberror = true;
				return;
			}

			// ファイル一覧

			string selectsql;

			System.Data.OleDb.OleDbCommand cmd = new System.Data.OleDb.OleDbCommand();
			cmd.Connection = conn;

			// ファイル情報

			selectsql = "SELECT csvpath, edinetpath FROM tb_prepath;";

			cmd.CommandText = selectsql;
			System.Data.OleDb.OleDbDataReader dr = cmd.ExecuteReader();

			// Only the first row is used; an empty table leaves both text boxes unchanged.
			if(dr.Read())
			{
				csvtextbox.Text = dr.GetString(dr.GetOrdinal("csvpath"));
				edinettextbox.Text = dr.GetString(dr.GetOrdinal("edinetpath"));
			}

			dr.Close();
			dr.Dispose();

			// フィールド一覧

			selectsql = "";
			selectsql += "SELECT";
			selectsql += "   tb_tag.id";
			selectsql += "  ,tb_tag.name_space";
			selectsql += "  ,tb_tag.tag";
			selectsql += "  ,tb_tag.label1";
			selectsql += "  ,tb_tag.label2";
			selectsql += " FROM";
			selectsql += "   tb_export";
			selectsql += "  ,tb_tag";
			selectsql += " WHERE";
			selectsql += "   tb_export.tagid=tb_tag.id";
			selectsql += " AND";
			selectsql += "   tb_tag.frequentflg=true";
			selectsql += " ORDER BY";
			selectsql += "   tb_export.showorder";

			selectsql += ";";

			m_exportfieldlist.Clear();

			cmd.CommandText = selectsql;
			dr = cmd.ExecuteReader();

			CExport.SExportField field = new CExport.SExportField();

			while(dr.Read())
			{
				field = new CExport.SExportField();

				field.id = dr.GetInt32(dr.GetOrdinal("id"));
				field.name_space = dr.GetString(dr.GetOrdinal("name_space"));
				field.tag = dr.GetString(dr.GetOrdinal("tag"));
				// Builds an XPath under the xbrli:xbrl root, e.g. name space ns and tag T give
				// /xbrli:xbrl/ns:T.
				field.xmlfulltag = "/xbrli:xbrl/" + field.name_space + ":" + field.tag;
				field.label1 = dr.GetString(dr.GetOrdinal("label1"));
				field.label2 = dr.GetString(dr.GetOrdinal("label2"));

				m_exportfieldlist.Add(field);
			}

			dr.Close();
			dr.Dispose();

			selectsql = "";
			selectsql += "  SELECT";
			selectsql += "    tb_tag.id";
			selectsql += "   ,tb_tag.name_space";
			selectsql += "   ,tb_tag.tag";
			selectsql += "   ,tb_tag.label1";
			selectsql += "   ,tb_tag.label2";
			selectsql += "  FROM";
			selectsql += "    tb_tag LEFT JOIN tb_export ON tb_tag.id = tb_export.tagid";
			selectsql += "  WHERE";
			selectsql += "    tb_export.tagid Is Null";
			selectsql += "  AND";
			selectsql += "    tb_tag.frequentflg=true";

			selectsql += ";";

			m_frequentfieldlist.Clear();

			cmd.CommandText = selectsql;
			dr = cmd.ExecuteReader();

			field = new CExport.SExportField();

			while(dr.Read())
			{
				field = new CExport.SExportField();

				field.id = dr.GetInt32(dr.GetOrdinal("id"));
				field.name_space = dr.GetString(dr.GetOrdinal("name_space"));
				field.tag = dr.GetString(dr.GetOrdinal("tag"));
				field.xmlfulltag = "/xbrli:xbrl/" + field.name_space + ":" + field.tag;
				field.label1 = dr.GetString(dr.GetOrdinal("label1"));
				field.label2 = dr.GetString(dr.GetOrdinal("label2"));

				m_frequentfieldlist.Add(field);
			}

			dr.Close();
			dr.Dispose();

			updatefieldlistbox();

			if(ExportFieldListBox.Items.Count > 0)
			{
				// Setting the index raises SelectedIndexChanged, which sets the up and down
				// buttons; with a single item both end up disabled.
				ExportFieldListBox.SelectedIndex = 0;
			}
			else
			{
				upbutton.Enabled = false;
				downbutton.Enabled = false;
				removebutton.Enabled = false;
			}

			if(FrequentFieldListBox.Items.Count > 0)
			{
				addbutton.Enabled = true;
				FrequentFieldListBox.SelectedIndex = 0;
			}
			else
			{
				addbutton.Enabled = false;
			}

			// The database is closed here because the report names are read from the registry.
			cmd.Dispose();
			conn.Close();
			conn.Dispose();

			// レポート

			ArrayList reportlist;
			CConst.readreportlabelfromregistry(out reportlist);

			reportcheckedlistbox.Items.Clear();

			foreach(object o in reportlist)
			{
				CConst.SReportLabel reportstruct = (CConst.SReportLabel)o;
				// Every report is added already checked.
				reportcheckedlistbox.Items.Add(reportstruct.name, true);
			}
		}

		/// <summary>
		/// Swaps the entry with the one above in the list and in the list box, then moves the
		/// selection with it, e.g. selection 2 swaps items 1 and 2 and becomes 1; the new selection
		/// updates the button states.
		/// </summary>
		private void upbutton_Click(object sender, System.EventArgs e)
		{
			if(0 < ExportFieldListBox.SelectedIndex)
			{
				swapexportfield(ref m_exportfieldlist, ExportFieldListBox.SelectedIndex - 1, ExportFieldListBox.SelectedIndex);
				ExportFieldListBox.Items[ExportFieldListBox.SelectedIndex - 1] = ((CExport.SExportField)m_exportfieldlist[ExportFieldListBox.SelectedIndex - 1]).label2;
				ExportFieldListBox.Items[ExportFieldListBox.SelectedIndex] = ((CExport.SExportField)m_exportfieldlist[ExportFieldListBox.SelectedIndex]).label2;

				ExportFieldListBox.SelectedIndex = ExportFieldListBox.SelectedIndex - 1;
			}
		}

		private void downbutton_Click(object sender, System.EventArgs e)
		{
			// The bound stops the last item from being swapped past the end.
			if(ExportFieldListBox.SelectedIndex < ExportFieldListBox.Items.Count - 1)
			{
				swapexportfield(ref m_exportfieldlist, ExportFieldListBox.SelectedIndex, ExportFieldListBox.SelectedIndex + 1);
				ExportFieldListBox.Items[ExportFieldListBox.SelectedIndex] = ((CExport.SExportField)m_exportfieldlist[ExportFieldListBox.SelectedIndex]).label2;
				ExportFieldListBox.Items[ExportFieldListBox.SelectedIndex + 1] = ((CExport.SExportField)m_exportfieldlist[ExportFieldListBox.SelectedIndex + 1]).label2;

				ExportFieldListBox.SelectedIndex = ExportFieldListBox.SelectedIndex + 1;
			}
		}

		/// <summary>
		/// Exchanges the entries at the two indexes; both must be valid indexes of the list.
		/// </summary>
		private void swapexportfield(ref ArrayList io_exportfieldlist, int in_index1, int in_index2)
		{
			CExport.SExportField temp = (CExport.SExportField)io_exportfieldlist[in_index1];
			io_exportfieldlist[in_index1] = io_exportfieldlist[in_index2];
			io_exportfieldlist[in_index2] = temp;
		}

		private void ExportFieldListBox_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// No selection (-1) or the first item disables up; no selection with items present
			// still leaves down enabled.
			upbutton.Enabled = (0 < ExportFieldListBox.SelectedIndex)? true : false;
			downbutton.Enabled = (ExportFieldListBox.SelectedIndex < ExportFieldListBox.Items.Count - 1)? true : false;
		}

		/// <summary>
		/// Moves the selected export field to the end of the frequent list. The frequent selection
		/// keeps its previous index, or 0 if none, which stays valid because the list just grew by
		/// one. The export selection moves to the item above the removed one, e.g. removing index 2
		/// of 4 selects index 1 of the remaining 3.
		/// </summary>
		private void removebutton_Click(object sender, System.EventArgs e)
		{
			int exporti = ExportFieldListBox.SelectedIndex;
			int freqi = FrequentFieldListBox.SelectedIndex;

			if(0 <= exporti)
			{
				moveexportfield(ref m_exportfieldlist, ref m_frequentfieldlist, exporti);
				updatefieldlistbox();

				if(freqi < 0)
				{
					freqi = 0;
				}

				FrequentFieldListBox.SelectedIndex = freqi;

				if(ExportFieldListBox.Items.Count == 0)
				{
					removebutton.Enabled = false;
					// With nothing left to export, the export button is disabled until
					// addbutton_Click enables it again.
					exportbutton.Enabled = false;
				}
				else
				{
					exporti = exporti - 1;

					if(exporti < 0)
					{
						exporti = 0;
					}

					ExportFieldListBox.SelectedIndex = exporti;
				}

				addbutton.Enabled = true;
			}
		}


		/// <summary>
		/// Appends the selected frequent field to the end of the export list; the export selection
		/// stays at its previous index, or 0, rather than on the new item. The frequent selection
		/// moves to the item above the removed one.
		/// </summary>
		private void addbutton_Click(object sender, System.EventArgs e)
		{
			int exporti = ExportFieldListBox.SelectedIndex;
			int freqi = FrequentFieldListBox.SelectedIndex;

			if(0 <= freqi)
			{
				moveexportfield(ref m_frequentfieldlist, ref m_exportfieldlist, freqi);
				updatefieldlistbox();

				if(exporti < 0)
				{
					exporti = 0;
				}

				ExportFieldListBox.SelectedIndex = exporti;

				if(FrequentFieldListBox.Items.Count == 0)
				{
					addbutton.Enabled = false;
				}
				else
				{
					freqi = freqi - 1;

					if(freqi < 0)
					{
						freqi = 0;
					}
					FrequentFieldListBox.SelectedIndex = freqi;
				}

				removebutton.Enabled = true;
				exportbutton.Enabled = true;
			}
		}

		/// <summary>
		/// The entry is added to the target before removal, so it lands at the end of the target
		/// list.
		/// </summary>
		private void moveexportfield(ref ArrayList io_fromfieldlist, ref ArrayList io_tofieldlist, int in_fromindex)
		{
			io_tofieldlist.Add(io_fromfieldlist[in_fromindex]);
			io_fromfieldlist.RemoveAt(in_fromindex);
		}

		/// <summary>
		/// Rebuilds both list boxes from the ArrayLists in order; clearing drops the selection, so
		/// callers set SelectedIndex afterwards.
		/// </summary>
		private void updatefieldlistbox()
		{
			// 出力項目リストボックス更新

			ExportFieldListBox.Items.Clear();

			foreach(object o in m_exportfieldlist)
			{
				ExportFieldListBox.Items.Add(((CExport.SExportField)o).label2);
			}

			// 頻繁に使用する項目リストボックス更新

			FrequentFieldListBox.Items.Clear();

			foreach(object o in m_frequentfieldlist)
			{
				FrequentFieldListBox.Items.Add(((CExport.SExportField)o).label2);
			}
		}

		/// <summary>
		/// Saving first means the database holds the current paths and export order when the other
		/// form opens.
		/// </summary>
		private void setupbutton_Click(object sender, System.EventArgs e)
		{
			saveexportfields();

			this.Hide();

			FSetup form_setup = new FSetup();
			form_setup.setmainform(this);
			form_setup.Show();
		}

		private void optionbutton_Click(object sender, System.EventArgs e)
		{
			saveexportfields();

			this.Hide();

			FOption form_option = new FOption();
			form_option.setmainform(this);
			form_option.Show();
		}
	}
}
