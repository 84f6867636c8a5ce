/*
 * Tests CExport both through the main window's export button and directly through doexport,
 * against four generated XBRL files and a Shift_JIS EDINET code list in the test directory. The
 * constructor builds those files. fact, xbrl, field and newexport assemble the inputs, and
 * csvlines reads the output back. The tests cover the header and row layout, which reports and
 * files are kept, CSV quoting, the error codes for missing inputs, and cancelling part way
 * through.
 */
using System.Collections;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace edinet2csv.Tests
{
	public class ExportTests : TestBase
	{
		/// <summary>
		/// Eight fixed columns, then three per chosen field: its label2, 金額 and 表示精度; two fields
		/// give 14 columns.
		/// </summary>
		private const string HEADER = "報告書,EDINETコード,提出者名,所在地,追番,報告対象期間期末日,提出回数,提出日,売上高,金額,表示精度,営業利益,金額,表示精度";
		/// <summary>
		/// Each field's three columns hold context name, value and unit; decimals -6 shows as 百万円
		/// and -3 as 千円.
		/// </summary>
		private const string ASR_CURRENT = "有価証券報告書,E00001,テスト株式会社,東京都千代田区,000,20120331,01,20120620,当期連結期間,1000,百万円,当期連結期間,200,千円";
		/// <summary>
		/// decimals 0 shows as 円, and the nil OperatingIncome fact leaves its three columns empty.
		/// </summary>
		private const string ASR_PRIOR = "有価証券報告書,E00001,テスト株式会社,東京都千代田区,000,20120331,01,20120620,前期連結期間,900,円,,,";

		private readonly string m_csvpath;
		private readonly string[] m_xbrl;

		public ExportTests()
		{
			m_csvpath = Path.Combine(m_dir, "out.csv");
			// Only E00001 and G00003 are listed, so rows for E00002 and E00004 have empty name and
			// address.
			File.AppendAllText(Path.Combine(m_dir, "EdinetCdDlInfo.csv"),
				"E00001,テスト株式会社,東京都千代田区\r\nG00003,テスト投資法人,東京都港区\r\n", Encoding.GetEncoding("Shift_JIS"));

			string folder = Path.Combine(m_dir, "xbrl");
			Directory.CreateDirectory(folder);
			// The file name carries the columns: "jpfr-asr-E00001-000-2012-03-31-01-2012-06-20"
			// gives 有価証券報告書, E00001, 000, 20120331, 01 and 20120620.
			m_xbrl = new string[] {
				xbrl(folder, "jpfr-asr-E00001-000-2012-03-31-01-2012-06-20",
					fact("NetSales", "CurrentYearConsolidatedDuration", "-6", "1000")
					+ fact("OperatingIncome", "CurrentYearConsolidatedDuration", "-3", "200")
					+ fact("NetSales", "Prior1YearConsolidatedDuration", "0", "900")
					+ "<jpfr-t-cte:OperatingIncome contextRef=\"Prior1YearConsolidatedDuration\" decimals=\"-3\" xsi:nil=\"true\"/>"),
				xbrl(folder, "ifrs-q1r-E00002-000-2012-06-30-01-2012-08-10",
					fact("NetSales", "CurrentYTDConsolidatedDuration", "-6", "500")),
				xbrl(folder, "jpfr-asr-G00003-000-2012-03-31-01-2012-06-25",
					fact("NetSales", "CurrentYearConsolidatedDuration", "-6", "300")),
				xbrl(folder, "jpfr-q2r-E00004-000-2012-09-30-01-2012-11-10",
					fact("NetSales", "CurrentYearConsolidatedDuration", "-6", "400")),
			};
		}

		private static string fact(string in_tag, string in_context, string in_decimals, string in_value)
		{
			// An empty decimals argument still writes the attribute, with an empty value.
			return "<jpfr-t-cte:" + in_tag + " contextRef=\"" + in_context + "\" decimals=\"" + in_decimals + "\">"
				+ in_value + "</jpfr-t-cte:" + in_tag + ">";
		}

		private static string xbrl(string in_folder, string in_name, string in_facts)
		{
			string path = Path.Combine(in_folder, in_name + ".xbrl");
			// Only one context is declared in the instance, yet the facts refer to others too.
			File.WriteAllText(path, "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
				+ "<xbrli:xbrl xmlns:xbrli=\"http://www.xbrl.org/2003/instance\" xmlns:jpfr-t-cte=\"http://example.com/jpfr-t-cte\""
				+ " xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\">"
				+ "<xbrli:context id=\"CurrentYearConsolidatedDuration\"><xbrli:entity/></xbrli:context>"
				+ in_facts + "</xbrli:xbrl>");
			return path;
		}

		private static CExport.SExportField field(string in_tag, string in_label2)
		{
			CExport.SExportField field = new CExport.SExportField();
			// The path runs from the root element to the fact, matching how fact names the
			// element.
			field.xmlfulltag = "/xbrli:xbrl/jpfr-t-cte:" + in_tag;
			field.label2 = in_label2;
			return field;
		}

		/// <summary>
		/// CExport as FMain sets it up: the chosen fields and the positions of the chosen reports.
		/// </summary>
		private static CExport newexport(ArrayList in_fields, params int[] in_reports)
		{
			CExport export = new CExport();
			export.setexportfieldlist(in_fields);
			// Here position 0 yields 有価証券報告書 rows and position 1 yields 第１四半期報告書 rows, so the q2r
			// file is never exported.
			export.setreportindexarraylist(new ArrayList(in_reports));
			return export;
		}

		private static ArrayList fields()
		{
			return new ArrayList { field("NetSales", "売上高"), field("OperatingIncome", "営業利益") };
		}

		private string[] csvlines()
		{
			// The final CRLF leaves a trailing empty string, which is why the expected arrays end
			// with "".
			return File.ReadAllText(m_csvpath, Encoding.GetEncoding("Shift_JIS")).Split(new[] { "\r\n" }, System.StringSplitOptions.None);
		}

		[Fact]
		public void ExportButtonWritesTheChosenItemsOfTheFilesUnderTheFolder()
		{
			FMain main = showmain();
			// One add click puts 売上高 alone in the export list, giving an 11-column header.
			click(main, "addbutton");
			find<TextBox>(main, "edinettextbox").Text = m_dir;
			find<TextBox>(main, "csvtextbox").Text = m_csvpath;

			// answer replies OK to each message box raised during the click and returns their
			// texts.
			Assert.Equal(new[] { "CSVの出力が終了しました。" }, answer(DialogResult.OK, () => click(main, "exportbutton")));

			string[] lines = csvlines();
			Assert.Equal("報告書,EDINETコード,提出者名,所在地,追番,報告対象期間期末日,提出回数,提出日,売上高,金額,表示精度", lines[0]);
			// Directory.GetFiles gives the files in no set order.
			Assert.Equal(new[] {
				"有価証券報告書,E00001,テスト株式会社,東京都千代田区,000,20120331,01,20120620,前期連結期間,900,円",
				"有価証券報告書,E00001,テスト株式会社,東京都千代田区,000,20120331,01,20120620,当期連結期間,1000,百万円",
				"有価証券報告書,G00003,テスト投資法人,東京都港区,000,20120331,01,20120625,当期連結期間,300,百万円",
				"第１四半期報告書,E00002,,,000,20120630,01,20120810,当四半期累計期間連結期間,500,百万円",
				"第２四半期報告書,E00004,,,000,20120930,01,20121110,当期連結期間,400,百万円",
				"" }, lines.Skip(1).OrderBy(line => line == "" ? "\uffff" : line, System.StringComparer.Ordinal));
			// The progress form is gone once export ends.
			Assert.False(Application.OpenForms.OfType<FProgress>().Any());

			find<TextBox>(main, "csvtextbox").Text = "";
			// An empty CSV path gives the failure message.
			Assert.Equal(new[] { "CSVの出力に失敗しました。" }, answer(DialogResult.OK, () => click(main, "exportbutton")));

			// A file that is not well-formed XML makes the whole export report failure.
			File.WriteAllText(Path.Combine(m_dir, "xbrl", "jpfr-asr-E00005-000-2012-03-31-01-2012-06-20.xbrl"), "<xbrli:xbrl>");
			find<TextBox>(main, "csvtextbox").Text = m_csvpath;
			Assert.Equal(new[] { "CSVの出力に失敗しました。" }, answer(DialogResult.OK, () => click(main, "exportbutton")));
			// The progress form also closes after a failure.
			Assert.False(Application.OpenForms.OfType<FProgress>().Any());
		}

		[Fact]
		public void RowsFollowTheChosenReportsStandardsAndExclusion()
		{
			// With these files, the third flag set drops the G00003 file, and the second flag
			// cleared in the next call drops the ifrs file instead.
			Assert.Equal(0, newexport(fields(), 0, 1).doexport(m_csvpath, m_xbrl, true, true, true));
			// Within one file, the current-year row comes before the prior-year row.
			Assert.Equal(new[] { HEADER, ASR_CURRENT, ASR_PRIOR,
				"第１四半期報告書,E00002,,,000,20120630,01,20120810,当四半期累計期間連結期間,500,百万円,,,", "" }, csvlines());

			Assert.Equal(0, newexport(fields(), 0, 1).doexport(m_csvpath, m_xbrl, true, false, false));
			Assert.Equal(new[] { HEADER, ASR_CURRENT, ASR_PRIOR,
				"有価証券報告書,G00003,テスト投資法人,東京都港区,000,20120331,01,20120625,当期連結期間,300,百万円,,,", "" }, csvlines());
		}

		[Fact]
		public void TextWithACommaOrAQuoteIsQuotedAndStaysInItsColumn()
		{
			// The DocumentInfo context appears as 提出日時点, and the empty decimals leaves 表示精度 empty.
			string path = xbrl(m_dir, "jpfr-asr-E00001-000-2012-03-31-01-2012-06-20",
				fact("EntityNameEn", "DocumentInfo", "", "Test \"A\", Ltd."));

			Assert.Equal(0, newexport(new ArrayList { field("EntityNameEn", "英文社名") }, 0).doexport(m_csvpath, new[] { path }, true, true, false));

			// The embedded quotes are doubled and the value wrapped in quotes, so the comma does
			// not split the column.
			Assert.Equal("有価証券報告書,E00001,テスト株式会社,東京都千代田区,000,20120331,01,20120620,提出日時点,\"Test \"\"A\"\", Ltd.\",", csvlines()[1]);
		}

		[Fact]
		public void MissingInputsGiveTheirErrorCodesAndWriteNothing()
		{
			// Each call lacks exactly one input and returns that input's own code.
			Assert.Equal(CErrorCode.ERROR_CSV_PATH_UNDEFINED, newexport(fields(), 0).doexport("", m_xbrl, true, true, false));
			Assert.Equal(CErrorCode.ERROR_EXPORT_FIELD_UNDEFINED, newexport(new ArrayList(), 0).doexport(m_csvpath, m_xbrl, true, true, false));
			Assert.Equal(CErrorCode.ERROR_EXPORT_REPORT_UNDEFINED, newexport(fields()).doexport(m_csvpath, m_xbrl, true, true, false));
			Assert.Equal(CErrorCode.ERROR_XBRL_FILE_NOT_EXIST, newexport(fields(), 0).doexport(m_csvpath, new string[0], true, true, false));
			// None of the failing calls creates the CSV.
			Assert.False(File.Exists(m_csvpath));
		}

		[Fact]
		public void CancelStopsBeforeTheNextFileAndKeepsTheHeader()
		{
			FProgress progress = new FProgress();
			progress.Show();
			// Cancel is pressed before export starts, so doexport returns 0 after writing only the
			// header.
			click(progress, "cancelbutton");
			CExport export = newexport(fields(), 0, 1);
			export.setprogressform(progress);

			Assert.Equal(0, export.doexport(m_csvpath, m_xbrl, true, true, false));

			Assert.Equal(new[] { HEADER, "" }, csvlines());
		}
	}
}
