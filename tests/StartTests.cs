/*
 * Tests the main window's startup: one test seeds an export row and checks every list it fills;
 * the other deletes the database file and expects exactly one connection-failure message and empty
 * lists.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace edinet2csv.Tests
{
	public class StartTests : TestBase
	{
		[Fact]
		public void MainWindowFillsItsListsFromTheDatabaseAndTheRegistry()
		{
			// This single row is the only export entry, so the export list should show exactly one
			// field.
			Sql("INSERT INTO tb_export (showorder, tagid) VALUES (0, 2);");

			FMain main = showmain();

			Assert.Equal(new[] { "営業利益" }, items(main, "ExportFieldListBox"));
			Assert.Equal(new[] { "売上高", "経常利益", "当期純利益" }, items(main, "FrequentFieldListBox"));
			CheckedListBox reports = find<CheckedListBox>(main, "reportcheckedlistbox");
			Assert.Equal(7, reports.CheckedItems.Count);
			Assert.Equal("有価証券報告書", reports.Items[0]);
		}

		[Fact]
		public void WithoutTheDatabaseTheMainWindowSaysSoOnceShown()
		{
			File.Delete(m_dbpath);
			FMain main = new FMain();

			// Assert.Single fails unless exactly one message arises while Show runs.
			string message = Assert.Single(answer(DialogResult.OK, main.Show));

			Assert.Contains("に接続できません", message);
			Assert.Empty(items(main, "FrequentFieldListBox"));
		}
	}
}
