namespace edinet2csv
{
	partial class FOption
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.mdbtextbox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.extensiontextbox = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.edinetcodetextbox = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.reportlabellistview = new System.Windows.Forms.ListView();
			this.labelcolumnheader = new System.Windows.Forms.ColumnHeader();
			this.namecolumnheader = new System.Windows.Forms.ColumnHeader();
			this.addbutton = new System.Windows.Forms.Button();
			this.editbutton = new System.Windows.Forms.Button();
			this.savebutton = new System.Windows.Forms.Button();
			this.cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 19);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(119, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "データベースファイル名：";
			// 
			// mdbtextbox
			// 
			this.mdbtextbox.Location = new System.Drawing.Point(160, 16);
			this.mdbtextbox.Name = "mdbtextbox";
			this.mdbtextbox.Size = new System.Drawing.Size(225, 19);
			this.mdbtextbox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(83, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "XBRL拡張子：";
			// 
			// extensiontextbox
			// 
			this.extensiontextbox.Location = new System.Drawing.Point(160, 47);
			this.extensiontextbox.Name = "extensiontextbox";
			this.extensiontextbox.Size = new System.Drawing.Size(122, 19);
			this.extensiontextbox.TabIndex = 3;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(16, 81);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(138, 12);
			this.label3.TabIndex = 4;
			this.label3.Text = "EDINETコードファイル名：";
			// 
			// edinetcodetextbox
			// 
			this.edinetcodetextbox.Location = new System.Drawing.Point(160, 78);
			this.edinetcodetextbox.Name = "edinetcodetextbox";
			this.edinetcodetextbox.Size = new System.Drawing.Size(225, 19);
			this.edinetcodetextbox.TabIndex = 5;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(16, 112);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(65, 12);
			this.label4.TabIndex = 6;
			this.label4.Text = "出力報告書";
			// 
			// reportlabellistview
			// 
			this.reportlabellistview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.labelcolumnheader,
			this.namecolumnheader});
			this.reportlabellistview.FullRowSelect = true;
			this.reportlabellistview.HideSelection = false;
			this.reportlabellistview.Location = new System.Drawing.Point(18, 128);
			this.reportlabellistview.MultiSelect = false;
			this.reportlabellistview.Name = "reportlabellistview";
			this.reportlabellistview.Size = new System.Drawing.Size(367, 180);
			this.reportlabellistview.TabIndex = 7;
			this.reportlabellistview.UseCompatibleStateImageBehavior = false;
			this.reportlabellistview.View = System.Windows.Forms.View.Details;
			// 
			// labelcolumnheader
			// 
			this.labelcolumnheader.Text = "設定値";
			this.labelcolumnheader.Width = 100;
			// 
			// namecolumnheader
			// 
			this.namecolumnheader.Text = "報告書名称";
			this.namecolumnheader.Width = 240;
			// 
			// addbutton
			// 
			this.addbutton.Location = new System.Drawing.Point(406, 128);
			this.addbutton.Name = "addbutton";
			this.addbutton.Size = new System.Drawing.Size(134, 23);
			this.addbutton.TabIndex = 8;
			this.addbutton.Text = "追加";
			this.addbutton.UseVisualStyleBackColor = true;
			this.addbutton.Click += new System.EventHandler(this.addbutton_Click);
			// 
			// editbutton
			// 
			this.editbutton.Location = new System.Drawing.Point(406, 157);
			this.editbutton.Name = "editbutton";
			this.editbutton.Size = new System.Drawing.Size(134, 23);
			this.editbutton.TabIndex = 9;
			this.editbutton.Text = "編集";
			this.editbutton.UseVisualStyleBackColor = true;
			this.editbutton.Click += new System.EventHandler(this.editbutton_Click);
			// 
			// savebutton
			// 
			this.savebutton.Location = new System.Drawing.Point(406, 256);
			this.savebutton.Name = "savebutton";
			this.savebutton.Size = new System.Drawing.Size(134, 23);
			this.savebutton.TabIndex = 10;
			this.savebutton.Text = "保存";
			this.savebutton.UseVisualStyleBackColor = true;
			this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
			// 
			// cancelbutton
			// 
			this.cancelbutton.Location = new System.Drawing.Point(406, 285);
			this.cancelbutton.Name = "cancelbutton";
			this.cancelbutton.Size = new System.Drawing.Size(134, 23);
			this.cancelbutton.TabIndex = 11;
			this.cancelbutton.Text = "キャンセル";
			this.cancelbutton.UseVisualStyleBackColor = true;
			this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
			// 
			// FOption
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 345);
			this.ControlBox = false;
			this.Controls.Add(this.cancelbutton);
			this.Controls.Add(this.savebutton);
			this.Controls.Add(this.editbutton);
			this.Controls.Add(this.addbutton);
			this.Controls.Add(this.reportlabellistview);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.edinetcodetextbox);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.extensiontextbox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.mdbtextbox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FOption";
			this.Text = "オプション設定";
			this.Load += new System.EventHandler(this.FOption_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FOption_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox mdbtextbox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox extensiontextbox;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox edinetcodetextbox;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ListView reportlabellistview;
		private System.Windows.Forms.ColumnHeader labelcolumnheader;
		private System.Windows.Forms.ColumnHeader namecolumnheader;
		private System.Windows.Forms.Button addbutton;
		private System.Windows.Forms.Button editbutton;
		private System.Windows.Forms.Button savebutton;
		private System.Windows.Forms.Button cancelbutton;
	}
}
