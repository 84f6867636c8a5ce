/*
 * Holds the application name, default file names and the settings kept in the current user's
 * registry under edinet2csv\param. Each getter reads a named value through readfromregistry, which
 * yields "" when the value is absent, and falls back to a built-in default in that case; each
 * setter writes through writetoregistry. Report labels are stored as numbered values rep1, rep2, …
 * with each value holding "label,name". Reading stops at the first missing number, and when there
 * are no entries the seven built-in report types are used instead. File paths join the
 * executable's folder with the configured name.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using Microsoft.Win32;

namespace edinet2csv
{
	class CConst
	{
		public const string APPLICATION_NAME = "edinet2csv";
		public const string MDB_FILE = "edinet.mdb";
		public const string EDINET_CODE_FILE = "EdinetCdDlInfo.csv";
		
		/// <summary>
		/// mdbファイルのパスを取得する。
		/// </summary>
		/// <returns></returns>
        public static string mdbpath()
        {
            // The configured name is always appended to the executable's folder, so it is treated
            // as relative to that folder.
            return Application.StartupPath + @"\" + getmdbfilename();
        }

		/// <summary>
		/// edinetコードファイルのパスを取得する。
		/// </summary>
		/// <returns></returns>
        public static string edinetcodefilepath()
        {
            return Application.StartupPath + @"\" + getedinetcodefilename();
        }

		/// <summary>
		/// mdbファイル名を取得する。
		/// </summary>
		/// <returns></returns>
        public static string getmdbfilename()
        {
            string filename = readfromregistry("mdb");

            // An absent value and a stored empty string both fall back to the default, because
            // readfromregistry turns a missing value into "".
            if (filename == "")
                filename = MDB_FILE;

            return filename;
        }

		/// <summary>
		/// mdbファイル名をセットする。
		/// </summary>
		/// <param name="in_mdbfilename"></param>
        public static void setmdbfilename(string in_mdbfilename)
        {
            writetoregistry("mdb", in_mdbfilename);
        }

		/// <summary>
		/// xbrl拡張子を取得する。
		/// </summary>
		/// <returns></returns>
		public static string getextension()
		{
			string extension = readfromregistry("ext");

			// The extension is kept without a leading dot; CExport adds the "." itself when it
			// strips the extension from file paths.
			if (extension == "")
				extension = "xbrl";

			return extension;
		}

		/// <summary>
		/// xbrl拡張子をセットする。
		/// </summary>
		/// <param name="in_extension"></param>
		public static void setextension(string in_extension)
		{
			writetoregistry("ext", in_extension);
		}

		/// <summary>
		/// edinetコードファイル名を取得する。
		/// </summary>
		/// <returns></returns>
        public static string getedinetcodefilename()
        {
            string filename = readfromregistry("edinetcodefilename");

            if (filename == "")
                filename = EDINET_CODE_FILE;

            return filename;
        }

		/// <summary>
		/// edinetコードファイル名をセットする。
		/// </summary>
		/// <param name="in_edinetcodefilename"></param>
        public static void setedinetcodefilename(string in_edinetcodefilename)
        {
            writetoregistry("edinetcodefilename", in_edinetcodefilename);
        }

		/// <summary>
		/// 報告書情報をレジストリから読み込む。
		/// </summary>
		/// <param name="out_reportlabelarraylist"></param>
        public static void readreportlabelfromregistry(out ArrayList out_reportlabelarraylist)
        {
            out_reportlabelarraylist = new ArrayList();

			// CreateSubKey opens the key and creates it when it is missing, so on a first run the
			// reads find nothing instead of failing.
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"edinet2csv\param");
			// Numbering starts at 1 and must have no gaps: if repN is missing, every entry after
			// it is ignored.
			int i = 1;
			while (true)
			{
				object value = key.GetValue("rep" + i.ToString());
				if (value == null)
					break;

				SReportLabel reportLabel = new SReportLabel();
				// parts[0] becomes the label and parts[1] the name; any text after a second comma
				// is dropped.
				string[] parts = ((string)value).Split(',');
				reportLabel.label = parts[0];
				reportLabel.name = parts[1];
				out_reportlabelarraylist.Add(reportLabel);
				i++;
			}
			key.Close();

			// With no stored entries, seven built-in types are returned in this fixed order. They
			// are not written back, so the registry stays empty until writereportlabeltoregistry
			// runs.
			if (out_reportlabelarraylist.Count == 0)
			{
                for (int cnt = 0; cnt < 7; cnt++)
				{
					SReportLabel reportLabel = new SReportLabel();
                    switch (cnt)
					{
					    case 0:
						    reportLabel.label = "asr";
						    reportLabel.name = "有価証券報告書";
						    break;
					    case 1:
						    reportLabel.label = "q1r";
						    reportLabel.name = "第１四半期報告書";
						    break;
					    case 2:
						    reportLabel.label = "q2r";
						    reportLabel.name = "第２四半期報告書";
						    break;
					    case 3:
						    reportLabel.label = "q3r";
						    reportLabel.name = "第３四半期報告書";
						    break;
					    case 4:
						    reportLabel.label = "q4r";
						    reportLabel.name = "第４四半期報告書";
						    break;
					    case 5:
						    reportLabel.label = "ssr";
						    reportLabel.name = "半期報告書";
						    break;
					    case 6:
						    reportLabel.label = "srs";
						    reportLabel.name = "有価証券届出書";
						    break;
					}
					out_reportlabelarraylist.Add(reportLabel);
				}
			}
		}

		/// <summary>
		/// 報告書情報をレジストリに書き込む。
		/// </summary>
		/// <param name="in_reportlabelarraylist"></param>
        public static void writereportlabeltoregistry(ArrayList in_reportlabelarraylist)
        {
			RegistryKey key = Registry.CurrentUser.CreateSubKey(@"edinet2csv\param");
			int i = 1;
			// Entries are written as rep1..repN in list order, so positions in the list are also
			// the stored numbers.
			foreach (object obj in in_reportlabelarraylist)
			{
				SReportLabel reportLabel = (SReportLabel)obj;
				key.SetValue("rep" + i.ToString(), reportLabel.label + "," + reportLabel.name);
				i++;
			}

			// After N entries have been written, i is N+1. This loop deletes leftovers from an
			// earlier, longer list and stops at the first number that is missing. Example: an old
			// list of 5 and a new list of 3 writes rep1–rep3, then deletes rep4 and rep5.
			while (true)
			{
				string name = "rep" + i.ToString();
				object value = key.GetValue(name);
				if (value == null)
					break;
				key.DeleteValue(name);
				i++;
			}
			key.Close();
		}

		/// <summary>
		/// レジストリから値を読み込む。
		/// </summary>
		/// <param name="in_name"></param>
		/// <returns></returns>
        public static string readfromregistry(string in_name)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"edinet2csv\param");
            object obj = key.GetValue(in_name);
            // A missing value becomes "", which the getters above take as a signal to use the
            // default.
            string value = (obj == null ? "" : (string)obj);
            key.Close();
            return value;
        }

		/// <summary>
		/// レジストリに値を登録する。
		/// </summary>
		/// <param name="in_name"></param>
		/// <param name="in_value"></param>
        public static void writetoregistry(string in_name, string in_value)
        {
            RegistryKey key = Registry.CurrentUser.CreateSubKey(@"edinet2csv\param");
            key.SetValue(in_name, in_value);
            key.Close();
        }

		/// <summary>
		/// label is the short code compared with the second hyphen-separated part of an XBRL file
		/// name in CExport; name is the text written to the CSV's first column.
		/// </summary>
		public struct SReportLabel
		{
			public string label;	// 設定値
			public string name;		// 報告書名称
		}
	}
}
