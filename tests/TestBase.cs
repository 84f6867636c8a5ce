using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;

// The tests share the registry, the database and the open forms, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace edinet2csv.Tests
{
	/// <summary>
	/// Each test starts with no settings in the registry, a database made from src/edinet.sql
	/// and an EDINET code list with its headings only, and leaves no settings behind.
	/// </summary>
	public abstract class TestBase : IDisposable
	{
		protected readonly string m_dir = Path.Combine(Path.GetTempPath(), "edinet2csv-tests");
		protected readonly string m_dbpath;

		protected TestBase()
		{
			Registry.CurrentUser.DeleteSubKeyTree(CConst.APPLICATION_NAME, false);
			if (Directory.Exists(m_dir))
				Directory.Delete(m_dir, true);
			Directory.CreateDirectory(m_dir);

			m_dbpath = Path.Combine(m_dir, "edinet.mdb");
			string here = AppDomain.CurrentDomain.BaseDirectory;
			Sql(File.ReadAllText(Path.Combine(here, "edinet.sql")));
			CConst.setmdbfilename(fromstartup(m_dbpath));

			string codes = Path.Combine(m_dir, "EdinetCdDlInfo.csv");
			File.Copy(Path.Combine(here, "EdinetCdDlInfo.csv"), codes);
			CConst.setedinetcodefilename(fromstartup(codes));
		}

		public void Dispose()
		{
			foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
				form.Dispose();
			Registry.CurrentUser.DeleteSubKeyTree(CConst.APPLICATION_NAME, false);
		}

		/// <summary>
		/// The program finds its files in Application.StartupPath, which under dotnet test is the
		/// test host's folder: the tests name theirs through the registry, relative to it.
		/// </summary>
		protected static string fromstartup(string in_path)
		{
			return string.Concat(Enumerable.Repeat(@"..\", Application.StartupPath.Split('/').Length))
				+ in_path.TrimStart('/').Replace('/', '\\');
		}

		protected object Sql(string in_sql)
		{
			using (SqliteConnection connection = new SqliteConnection("Data Source=" + m_dbpath))
			{
				connection.Open();
				using (SqliteCommand command = new SqliteCommand(in_sql, connection))
					return command.ExecuteScalar();
			}
		}

		/// <summary>
		/// Runs in_action, answers each message box it shows with in_answer, and returns their texts.
		/// </summary>
		protected static List<string> answer(DialogResult in_answer, Action in_action)
		{
			List<string> texts = new List<string>();
			FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
				.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
			using (Timer timer = new Timer())
			{
				timer.Interval = 50;
				timer.Tick += delegate
				{
					foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
					{
						if (form.GetType() == text.DeclaringType && form.Visible && form.DialogResult == DialogResult.None)
						{
							texts.Add((string)text.GetValue(form));
							form.DialogResult = in_answer;
						}
					}
				};
				timer.Start();
				in_action();
			}
			return texts;
		}

		protected static T find<T>(Control in_form, string in_name) where T : Control
		{
			return (T)in_form.Controls.Find(in_name, true).Single();
		}

		protected static void click(Control in_form, string in_name)
		{
			find<Button>(in_form, in_name).PerformClick();
		}

		protected static string[] items(Control in_form, string in_name)
		{
			return find<ListBox>(in_form, in_name).Items.Cast<string>().ToArray();
		}

		protected static T openform<T>() where T : Form
		{
			return Application.OpenForms.OfType<T>().Last();
		}

		protected static FMain showmain()
		{
			FMain main = new FMain();
			main.Show();
			return main;
		}
	}
}
