using System;
using System.Windows.Forms;

namespace edinet2csv
{
	public partial class FProgress : Form
	{
		/// <summary>
		/// 中止ボタンが押下されたかどうか
		/// </summary>
		private bool m_canceled = false;

		public FProgress()
		{
			InitializeComponent();
		}

		/// <summary>
		/// 進捗メッセージをセットする。
		/// </summary>
		/// <param name="in_message"></param>
		public void setmessage(string in_message)
		{
			messagelabel.Text = in_message;
		}

		/// <summary>
		/// 進捗バーの最大値をセットする。
		/// </summary>
		/// <param name="in_maxvalue"></param>
		public void setmaxprogressvalue(int in_maxvalue)
		{
			progressbar.Maximum = in_maxvalue;
		}

		/// <summary>
		/// 進捗バーの現在値をセットする。
		/// </summary>
		/// <param name="in_value"></param>
		public void setprogressvalue(int in_value)
		{
			progressbar.Value = in_value;
		}

		/// <summary>
		/// 中止ボタンが押下されたかどうか
		/// </summary>
		/// <returns></returns>
		public bool iscanceled()
		{
			return m_canceled;
		}

		/// <summary>
		/// 中止押下
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void cancelbutton_Click(object sender, EventArgs e)
		{
			m_canceled = true;
		}
	}
}
