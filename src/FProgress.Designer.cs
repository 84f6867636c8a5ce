namespace edinet2csv
{
	partial class FProgress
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
			this.messagelabel = new System.Windows.Forms.Label();
			this.progressbar = new System.Windows.Forms.ProgressBar();
			this.cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// messagelabel
			// 
			this.messagelabel.AutoSize = true;
			this.messagelabel.Location = new System.Drawing.Point(16, 20);
			this.messagelabel.Name = "messagelabel";
			this.messagelabel.Size = new System.Drawing.Size(0, 12);
			this.messagelabel.TabIndex = 0;
			// 
			// progressbar
			// 
			this.progressbar.Location = new System.Drawing.Point(16, 45);
			this.progressbar.Name = "progressbar";
			this.progressbar.Size = new System.Drawing.Size(376, 23);
			this.progressbar.TabIndex = 1;
			// 
			// cancelbutton
			// 
			this.cancelbutton.Location = new System.Drawing.Point(317, 82);
			this.cancelbutton.Name = "cancelbutton";
			this.cancelbutton.Size = new System.Drawing.Size(75, 23);
			this.cancelbutton.TabIndex = 2;
			this.cancelbutton.Text = "中止";
			this.cancelbutton.UseVisualStyleBackColor = true;
			this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
			// 
			// FProgress
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(408, 135);
			this.ControlBox = false;
			this.Controls.Add(this.cancelbutton);
			this.Controls.Add(this.progressbar);
			this.Controls.Add(this.messagelabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FProgress";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "edinet2csv";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label messagelabel;
		private System.Windows.Forms.ProgressBar progressbar;
		private System.Windows.Forms.Button cancelbutton;
	}
}
