namespace edinet2csv
{
	partial class FReportLabelEdit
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
			this.labeltextbox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.nametextbox = new System.Windows.Forms.TextBox();
			this.cancelbutton = new System.Windows.Forms.Button();
			this.deletebutton = new System.Windows.Forms.Button();
			this.savebutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(40, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "設定値：";
			// 
			// labeltextbox
			// 
			this.labeltextbox.Location = new System.Drawing.Point(101, 38);
			this.labeltextbox.Name = "labeltextbox";
			this.labeltextbox.Size = new System.Drawing.Size(122, 19);
			this.labeltextbox.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(16, 78);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "報告書名称：";
			// 
			// nametextbox
			// 
			this.nametextbox.Location = new System.Drawing.Point(101, 75);
			this.nametextbox.Name = "nametextbox";
			this.nametextbox.Size = new System.Drawing.Size(225, 19);
			this.nametextbox.TabIndex = 3;
			// 
			// cancelbutton
			// 
			this.cancelbutton.Location = new System.Drawing.Point(406, 146);
			this.cancelbutton.Name = "cancelbutton";
			this.cancelbutton.Size = new System.Drawing.Size(134, 23);
			this.cancelbutton.TabIndex = 10;
			this.cancelbutton.Text = "キャンセル";
			this.cancelbutton.UseVisualStyleBackColor = true;
			this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
			// 
			// deletebutton
			// 
			this.deletebutton.Location = new System.Drawing.Point(406, 13);
			this.deletebutton.Name = "deletebutton";
			this.deletebutton.Size = new System.Drawing.Size(134, 23);
			this.deletebutton.TabIndex = 8;
			this.deletebutton.Text = "削除";
			this.deletebutton.UseVisualStyleBackColor = true;
			this.deletebutton.Click += new System.EventHandler(this.deletebutton_Click);
			// 
			// savebutton
			// 
			this.savebutton.Location = new System.Drawing.Point(406, 105);
			this.savebutton.Name = "savebutton";
			this.savebutton.Size = new System.Drawing.Size(134, 23);
			this.savebutton.TabIndex = 9;
			this.savebutton.Text = "保存";
			this.savebutton.UseVisualStyleBackColor = true;
			this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
			// 
			// FReportLabelEdit
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(552, 199);
			this.ControlBox = false;
			this.Controls.Add(this.cancelbutton);
			this.Controls.Add(this.deletebutton);
			this.Controls.Add(this.savebutton);
			this.Controls.Add(this.nametextbox);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.labeltextbox);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FReportLabelEdit";
			this.Text = "報告書";
			this.Load += new System.EventHandler(this.FReportLabelEdit_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FReportLabelEdit_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox labeltextbox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox nametextbox;
		private System.Windows.Forms.Button cancelbutton;
		private System.Windows.Forms.Button deletebutton;
		private System.Windows.Forms.Button savebutton;
	}
}
