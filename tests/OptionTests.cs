/*
 * Drives FOption from the main window. The tests check that saving writes what CConst reads back,
 * that a database which fails to connect is refused with nothing written, and that report labels
 * added, edited and deleted in FReportLabelEdit reach the registry and the main window's report
 * list.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace edinet2csv.Tests
{
	public class OptionTests : TestBase
	{
		private static FOption showoption(FMain in_main)
		{
			// The option button hides the main form, which the first test checks.
			click(in_main, "optionbutton");
			return openform<FOption>();
		}

		private static string[] reportlabels()
		{
			ArrayList list;
			CConst.readreportlabelfromregistry(out list);
			// Formats each entry as "label,name" so it can be compared with the stored strings.
			return list.Cast<CConst.SReportLabel>().Select(report => report.label + "," + report.name).ToArray();
		}

		[Fact]
		public void SavingWritesTheSettingsThatCConstReads()
		{
			string other = Path.Combine(m_dir, "other.mdb");
			// A copy at another path still connects, so the save goes through.
			File.Copy(m_dbpath, other);
			FMain main = showmain();
			FOption option = showoption(main);
			Assert.False(main.Visible);
			Assert.Equal("xbrl", find<TextBox>(option, "extensiontextbox").Text);

			find<TextBox>(option, "mdbtextbox").Text = fromstartup(other);
			find<TextBox>(option, "extensiontextbox").Text = "xml";
			find<TextBox>(option, "edinetcodetextbox").Text = "codes.csv";
			click(option, "savebutton");

			Assert.Equal(fromstartup(other), CConst.getmdbfilename());
			Assert.Equal("xml", CConst.getextension());
			Assert.Equal("codes.csv", CConst.getedinetcodefilename());
			// Report entries are stored under 1-based keys, and srs is the seventh of the seven
			// defaults, so it sits at rep7.
			Assert.Equal("srs,有価証券届出書", CConst.readfromregistry("rep7"));
			Assert.True(main.Visible);
		}

		[Fact]
		public void ADatabaseThatDoesNotConnectIsRefusedAndNothingIsWritten()
		{
			string mdb = CConst.getmdbfilename();
			FOption option = showoption(showmain());
			find<TextBox>(option, "mdbtextbox").Text = "missing.mdb";
			find<TextBox>(option, "extensiontextbox").Text = "xml";

			string message = Assert.Single(answer(DialogResult.OK, () => click(option, "savebutton")));

			Assert.Contains("missing.mdb", message);
			Assert.True(option.Visible);
			Assert.Equal(mdb, CConst.getmdbfilename());
			Assert.Equal("xbrl", CConst.getextension());
			// rep1 still reads "", showing the report list was not written either.
			Assert.Equal("", CConst.readfromregistry("rep1"));
		}

		[Fact]
		public void ReportsAddedEditedAndDeletedAreListedAndReachTheMainWindow()
		{
			FMain main = showmain();
			FOption option = showoption(main);
			ListView reports = find<ListView>(option, "reportlabellistview");

			click(option, "addbutton");
			FReportLabelEdit edit = openform<FReportLabelEdit>();
			find<TextBox>(edit, "labeltextbox").Text = "tds";
			find<TextBox>(edit, "nametextbox").Text = "適時開示";
			click(edit, "savebutton");
			// The new entry is added after the seven defaults, at index 7.
			Assert.Equal(new[] { "tds", "適時開示" }, reports.Items[7].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text));

			reports.Items[0].Selected = true;
			click(option, "editbutton");
			// openform returns the same open editor on both calls.
			find<TextBox>(openform<FReportLabelEdit>(), "nametextbox").Text = "有価証券報告書（訂正）";
			click(openform<FReportLabelEdit>(), "savebutton");

			reports.Items[1].Selected = true;
			click(option, "editbutton");
			// Deleting asks for confirmation; answering Yes removes the entry at index 1 and
			// brings the option form back.
			answer(DialogResult.Yes, () => click(openform<FReportLabelEdit>(), "deletebutton"));
			Assert.True(option.Visible);
			Assert.Equal(7, reports.Items.Count);

			// Saving writes the list and, through FormClosed, reloads the main form.
			click(option, "savebutton");

			Assert.Equal(new[] { "asr,有価証券報告書（訂正）", "q2r,第２四半期報告書", "q3r,第３四半期報告書",
				"q4r,第４四半期報告書", "ssr,半期報告書", "srs,有価証券届出書", "tds,適時開示" }, reportlabels());
			CheckedListBox mainreports = find<CheckedListBox>(main, "reportcheckedlistbox");
			Assert.Equal("適時開示", mainreports.Items[6]);
			// All seven reports are checked again in the reloaded main window.
			Assert.Equal(7, mainreports.CheckedItems.Count);
		}
	}
}
