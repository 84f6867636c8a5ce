namespace edinet2csv
{
	partial class FSetup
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
			this.taglistview = new System.Windows.Forms.ListView();
			this.label2columnheader = new System.Windows.Forms.ColumnHeader();
			this.tagcolumnheader = new System.Windows.Forms.ColumnHeader();
			this.savebutton = new System.Windows.Forms.Button();
			this.cancelbutton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(16, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(293, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "頻繁に使用する項目リストに表示する項目にチェックを付けます。";
			// 
			// taglistview
			// 
			this.taglistview.CheckBoxes = true;
			this.taglistview.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.label2columnheader,
			this.tagcolumnheader});
			this.taglistview.FullRowSelect = true;
			this.taglistview.Location = new System.Drawing.Point(18, 32);
			this.taglistview.Name = "taglistview";
			this.taglistview.Size = new System.Drawing.Size(520, 360);
			this.taglistview.TabIndex = 1;
			this.taglistview.UseCompatibleStateImageBehavior = false;
			this.taglistview.View = System.Windows.Forms.View.Details;
			// 
			// label2columnheader
			// 
			this.label2columnheader.Text = "項目名";
			this.label2columnheader.Width = 200;
			// 
			// tagcolumnheader
			// 
			this.tagcolumnheader.Text = "タグ";
			this.tagcolumnheader.Width = 290;
			// 
			// savebutton
			// 
			this.savebutton.Location = new System.Drawing.Point(262, 405);
			this.savebutton.Name = "savebutton";
			this.savebutton.Size = new System.Drawing.Size(134, 23);
			this.savebutton.TabIndex = 2;
			this.savebutton.Text = "保存";
			this.savebutton.UseVisualStyleBackColor = true;
			this.savebutton.Click += new System.EventHandler(this.savebutton_Click);
			// 
			// cancelbutton
			// 
			this.cancelbutton.Location = new System.Drawing.Point(404, 405);
			this.cancelbutton.Name = "cancelbutton";
			this.cancelbutton.Size = new System.Drawing.Size(134, 23);
			this.cancelbutton.TabIndex = 3;
			this.cancelbutton.Text = "キャンセル";
			this.cancelbutton.UseVisualStyleBackColor = true;
			this.cancelbutton.Click += new System.EventHandler(this.cancelbutton_Click);
			// 
			// FSetup
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(556, 460);
			this.ControlBox = false;
			this.Controls.Add(this.cancelbutton);
			this.Controls.Add(this.savebutton);
			this.Controls.Add(this.taglistview);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Name = "FSetup";
			this.Text = "項目設定";
			this.Load += new System.EventHandler(this.FSetup_Load);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FSetup_FormClosed);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListView taglistview;
		private System.Windows.Forms.ColumnHeader label2columnheader;
		private System.Windows.Forms.ColumnHeader tagcolumnheader;
		private System.Windows.Forms.Button savebutton;
		private System.Windows.Forms.Button cancelbutton;
	}
}
