/*
 * Turns XBRL instance files into a single Shift_JIS CSV. Before calling doexport, the caller sets
 * the field list, the report types to include (as indexes into the registry report list) and,
 * optionally, a progress form. Each file name is split on hyphens to get the prefix, report label,
 * EDINET code and date parts, and files that fail these filters are skipped. Each accepted file is
 * parsed again for every context pair, and a row is written for each pair that matched a field, so
 * one file can give several rows. Submitter name and address come from the EDINET code CSV, which
 * is loaded once per export.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Collections;

namespace edinet2csv
{
	class CExport
	{
        /// <summary>
        /// xmlfulltag is the slash-joined element path from the root, and it must equal the
        /// reader's current path exactly; label2 becomes the column heading.
        /// </summary>
        public struct SExportField
        {
            public int id;
            public string name_space;
            public string tag;
            public string xmlfulltag;
            public string label1;
            public string label2;
        }

		public struct SEdinetCodeInfo
		{
			public string code;		// EDINETコード
			public string name;		// 提出者名
			public string address;	// 本店又は主たる事務所の所在の場所
		}

        /// <summary>
        /// Maps a report label to its display name. Only files whose label is a key here are
        /// exported, and an empty table makes doexport return an error.
        /// </summary>
        private Hashtable m_reportlabelhashtable = new Hashtable();
		private ArrayList m_exportfieldlist = null;
		private FProgress m_progressform = null;
		
		public void setprogressform(FProgress in_progressform)
		{
			m_progressform = in_progressform;
		}

        /// <summary>
        /// 出力項目をセットする。
        /// </summary>
        /// <param name="in_exportfieldlist"></param>
        public void setexportfieldlist(ArrayList in_exportfieldlist)
        {
            // Clone gives a separate list, so adding or removing items in the caller's list
            // afterwards does not change which fields are exported.
            m_exportfieldlist = (ArrayList)in_exportfieldlist.Clone();
        }

		/// <summary>
		/// 進捗ダイアログに進捗メッセージをセットする。
		/// </summary>
		/// <param name="in_message"></param>
		private void setprogressmessage(string in_message)
		{
			if (m_progressform != null)
				m_progressform.setmessage(in_message);
		}

		/// <summary>
		/// 進捗ダイアログに進捗バーの最大値をセットする。
		/// </summary>
		/// <param name="in_maxvalue"></param>
		private void setmaxprogressvalue(int in_maxvalue)
		{
			if (m_progressform != null)
				m_progressform.setmaxprogressvalue(in_maxvalue);
		}

		/// <summary>
		/// 進捗ダイアログに進捗バーの現在値をセットする。
		/// </summary>
		/// <param name="in_value"></param>
		private void setprogressvalue(int in_value)
		{
			if (m_progressform != null)
				m_progressform.setprogressvalue(in_value);
		}

		/// <summary>
		/// 中止ボタンが押下されたかどうか
		/// </summary>
		/// <returns></returns>
		private bool iscanceled()
		{
			// Without a progress form the export cannot be cancelled and goes through every file.
			if (m_progressform != null)
				return m_progressform.iscanceled();
			return false;
		}
		
		/// <summary>
		/// 報告書一覧のインデックスから報告書マップを作成する。
		/// </summary>
		/// <param name="in_reportindexarraylist">報告書一覧のインデックス</param>
		public void setreportindexarraylist(System.Collections.ArrayList in_reportindexarraylist)
		{
			System.Collections.ArrayList reportLabelArrayList;
			// The indexes are positions in the list as read now from the registry (or the seven
			// defaults), so they must come from a list in that same order.
			CConst.readreportlabelfromregistry(out reportLabelArrayList);
			foreach (int index in in_reportindexarraylist)
			{
				CConst.SReportLabel reportLabel = (CConst.SReportLabel)reportLabelArrayList[index];
				// Assigning through the indexer replaces an existing key instead of throwing. The
				// table is never cleared, so repeated calls add to the selection.
				m_reportlabelhashtable[reportLabel.label] = reportLabel.name;
			}
		}
		
		/// <summary>
		/// CSVファイルを作成する。
		/// </summary>
		/// <param name="in_csvpath"></param>
		/// <param name="in_xbrl"></param>
		/// <param name="in_exclude_investment_corporation"></param>
		/// <returns></returns>
		public int doexport(string in_csvpath, string[] in_xbrl, bool in_jpfr, bool in_ifrs, bool in_exclude_investment_corporation)
		{
            // Returns 0 on success or a CErrorCode value.
            if (in_csvpath == "")
                return CErrorCode.ERROR_CSV_PATH_UNDEFINED;

            // setexportfieldlist must be called before this method.
            if (m_exportfieldlist.Count == 0)
                return CErrorCode.ERROR_EXPORT_FIELD_UNDEFINED;

   			if (m_reportlabelhashtable.Count == 0)
                return CErrorCode.ERROR_EXPORT_REPORT_UNDEFINED;
			
			int xbrl_count = in_xbrl.Length;
            if (xbrl_count == 0)
                return CErrorCode.ERROR_XBRL_FILE_NOT_EXIST;

			setprogressmessage("CSVを出力しています。 0/" + xbrl_count.ToString());
			setprogressvalue(0);
            setmaxprogressvalue(xbrl_count);

			// The code table is loaded before the CSV is created, so if it cannot be opened, the
			// exception is raised before any output file is written.
			Hashtable edinetCodeInfo = getedinetcodeinfo();
			
			// ファイルストリーム
            using StreamWriter csvfile = new StreamWriter(in_csvpath, false, System.Text.Encoding.GetEncoding("Shift_JIS"));

			// 見出しを出力する。
			csvfile.Write("報告書,EDINETコード,提出者名,所在地,追番,報告対象期間期末日,提出回数,提出日,");
			// Each field takes three columns: context label, amount and precision. The loop writes
			// label2, separated from the previous field by that field's two trailing headings, and
			// the final write closes the last field. With fields A and B this gives
			// A,金額,表示精度,B,金額,表示精度.
			string sep = "";
			for (int cnt = 0; cnt < m_exportfieldlist.Count; cnt++)
            {
				SExportField exportfield = (SExportField)m_exportfieldlist[cnt];
				csvfile.Write(sep + exportfield.label2);
				sep = ",金額,表示精度,";
			}
			csvfile.Write(",金額,表示精度\r\n");

			// Contexts are used in consecutive pairs; an empty partner cannot equal a contextRef
			// attribute that is present.
			string[] contextRefArray = getcontextrefarray();
			// exportData holds the eight fixed columns, in the order of the heading; dataArray
			// holds one preformatted three-column entry per field.
			string[] exportData = new string[8];
			string[] dataArray = new string[m_exportfieldlist.Count];
			for (int xbrl_index = 0; xbrl_index < xbrl_count; xbrl_index++)
			{
				if (iscanceled())
					break;

				// Splitting on both path separators and on ".ext" removes the folders and the
				// extension, so the last piece is the bare file name. RemoveEmptyEntries drops the
				// empty piece left after the extension.
				string[] xbrl_info_array = in_xbrl[xbrl_index].Split(new string[] { @"\", "/", "." + CConst.getextension() }, StringSplitOptions.RemoveEmptyEntries);
				string[] filename_array = xbrl_info_array[xbrl_info_array.Length - 1].Split('-');
				// At least 11 parts are needed: 0 prefix, 1 report label, 2 EDINET code, 3
				// sequence number, 4–6 period-end date, 7 submission count, 8–10 submission date.
				// Example: jpfr-asr-E00001-000-2010-03-31-01-2010-06-30 has 11 parts.
				if (11 <= filename_array.Length)
				{
					// The prefix check ignores case, and both flags may be on at once.
					if ((in_jpfr == true && filename_array[0].ToLower() == "jpfr")
						|| (in_ifrs == true && filename_array[0].ToLower() == "ifrs"))
					{
						// A label that is not among the selected report types gives "", and the
						// file is skipped.
						string report_name = getreportname(filename_array[1]);
						if (report_name != "")
						{
							exportData[0] = report_name;
							exportData[1] = filename_array[2];
							
							if (exportData[1] != null && exportData[1].Length != 0)
							{
								// When exclusion is on, EDINET codes that begin with "G" are
								// skipped.
								if (in_exclude_investment_corporation == false || exportData[1].Substring(0, 1) != "G")
								{
									object obj = edinetCodeInfo[exportData[1]];
									// A code missing from the code table still produces rows, with
									// an empty name and address.
									if (obj == null)
									{
										exportData[2] = "";
										exportData[3] = "";
									}
									else
									{
										SEdinetCodeInfo codeInfo = (SEdinetCodeInfo)obj;
										exportData[2] = codeInfo.name;
										exportData[3] = codeInfo.address;
									}

									exportData[4] = filename_array[3];
									// Date parts are joined without separators, so 2010, 03 and 31
									// become 20100331.
									exportData[5] = filename_array[4] + filename_array[5] + filename_array[6];
									exportData[6] = filename_array[7];
									exportData[7] = filename_array[8] + filename_array[9] + filename_array[10];

									// The array is read two entries at a time, so it must keep an
									// even length. Each pass parses the whole file again from the
									// start.
									for (int context_index = 0; context_index < contextRefArray.Length; context_index += 2)
									{
										string contextRef = contextRefArray[context_index];
										string pairedContextRef = contextRefArray[context_index + 1];
										bool matched = false;
										
										using XmlTextReader xr = new XmlTextReader(in_xbrl[xbrl_index]);
										// A null resolver stops the reader from fetching external
										// DTDs or entities that the file refers to.
										xr.XmlResolver = null;
										string xbrlFullTag = "";
										// Fields with no match keep ",,", which still fills their
										// three columns with empty values.
										for (int cnt = 0; cnt < dataArray.Length; cnt++)
											dataArray[cnt] = ",,";

										while (xr.Read())
										{
											if (xr.NodeType == XmlNodeType.Element)
											{
												// The path includes prefixes exactly as written in
												// the file, e.g. /a:root/b:Item.
												xbrlFullTag += "/" + xr.Name;

												// Only the first field with an equal path is used.
												// The breaks below leave only this field loop, so a
												// rejected element just leaves that column as it
												// was.
												for (int cnt2 = 0; cnt2 < m_exportfieldlist.Count; cnt2++)
												{
													SExportField exportfield = (SExportField)m_exportfieldlist[cnt2];
													if (exportfield.xmlfulltag == xbrlFullTag)
													{
                                                        string isnil = xr.GetAttribute("xsi:nil");
                                                        if (isnil == "true")
                                                            break;
                                                        
														string xmlContextRef = xr.GetAttribute("contextRef");
														// The element's contextRef must equal one of the two
														// names in the current pair.
														if (contextRef != xmlContextRef && pairedContextRef != xmlContextRef)
															break;
														
														string ContextRefLabel = getcontextreflabel(xmlContextRef);
														if (ContextRefLabel == "")
															break;

                                                        string Decimals = xr.GetAttribute("decimals");
														// Decimals values that are missing or unrecognised
														// give an empty precision column.
														string decimalslabel = getdecimalslabel(Decimals);
														
														string data = xr.ReadString();
														// Only the value is quoted for CSV. A later element
														// with the same path and an accepted context
														// overwrites an earlier one.
														dataArray[cnt2] = ContextRefLabel + "," + getcsvfield(data) + "," + decimalslabel;
														matched = true;
														
														break;
													}
												}
											}

											// An empty element such as <a/> has no EndElement
											// node, so its name is removed from the path right
											// away.
											if (xr.IsEmptyElement == true)
											{
												xbrlFullTag = xbrlFullTag.Substring(0, xbrlFullTag.Length - (xr.Name.Length + 1));
											}

											if (xr.NodeType == XmlNodeType.EndElement)
											{
												// Removes "/" plus the element name, which restores
												// the parent path.
												xbrlFullTag = xbrlFullTag.Substring(0, xbrlFullTag.Length - (xr.Name.Length + 1));
											}
											
											// Keeps the UI responsive while a large file is
											// parsed; the cancel flag is still checked only
											// between files.
											Application.DoEvents();
										}

										// Pairs that matched no field write no row, which keeps
										// unused contexts out of the CSV.
										if (matched == true)
										{
											sep = "";
											// The fixed columns are quoted here, but dataArray
											// entries were already formatted when they were
											// filled.
											for (int cnt = 0; cnt < exportData.Length; cnt++)
											{
												csvfile.Write(sep + getcsvfield(exportData[cnt]));
												sep = ",";
											}
											
											for (int cnt = 0; cnt < dataArray.GetLength(0); cnt++)
											{
												csvfile.Write(sep + dataArray[cnt]);
												sep = ",";
											}
											csvfile.Write("\r\n");
										}
										
										setprogressmessage("CSVを出力しています。 " + (xbrl_index + 1).ToString() + "/" + xbrl_count.ToString());
										xr.Close();
									}
									
									// The bar moves only for files that passed every filter above.
									setprogressvalue(xbrl_index + 1);
								}
							}
						}
					}
				}
			}
			
			csvfile.Close();
			csvfile.Dispose();

			return 0;
		}

		/// <summary>
		/// 報告書名称を取得
		/// </summary>
		/// <param name="in_label"></param>
		/// <returns>見つからない場合は空文字列</returns>
		private string getreportname(string in_label)
		{
			// A label that is not in the selected report table gives null and is returned as "".
			object obj = m_reportlabelhashtable[in_label];
			if (obj != null)
				return obj.ToString();
			else
				return "";
		}

		/// <summary>
		/// CSVの項目を取得。カンマ、ダブルクォート、改行を含む値はダブルクォートで囲む。
		/// </summary>
		/// <param name="in_value"></param>
		/// <returns></returns>
		private string getcsvfield(string in_value)
		{
			// Values with no comma, quote or line break are returned unchanged. Otherwise quotes
			// are doubled and the value is wrapped: a"b,c becomes "a""b,c".
			if (in_value.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
				return in_value;

			return "\"" + in_value.Replace("\"", "\"\"") + "\"";
		}

		/// <summary>
		/// 表示精度を取得
		/// </summary>
		/// <param name="in_decimals"></param>
		/// <returns></returns>
		private string getdecimalslabel(string in_decimals)
		{
			string label = "";
			// A null attribute matches no case and gives "".
			switch (in_decimals)
			{
				case "0":
					label = "円";
					break;
				case "-3":
					label = "千円";
					break;
				case "-6":
					label = "百万円";
					break;
			}

			return label;
		}
		
		/// <summary>
		/// コンテキストを取得する。
		/// </summary>
		/// <returns></returns>
		private string[] getcontextrefarray()
		{
			// The array is read as consecutive pairs, whatever the line layout. Where one member
			// of a pair is empty, the pair matches only the other member.
			return new string[] {
				("DocumentInfo"),""
				, ("CurrentYearConsolidatedInstant"), ("CurrentYearConsolidatedDuration")
				, ("CurrentYearNonConsolidatedInstant"), ("CurrentYearNonConsolidatedDuration")
				, ("Prior1YearConsolidatedInstant"), ("Prior1YearConsolidatedDuration")
				, ("Prior1YearNonConsolidatedInstant"), ("Prior1YearNonConsolidatedDuration")
				, ("CurrentQuarterConsolidatedInstant"), ("CurrentQuarterConsolidatedDuration")
				, ("LastQuarterConsolidatedInstant"), ("")
				, ("")
				, ("CurrentYTDConsolidatedDuration")
				, ("CurrentQuarterNonConsolidatedInstant"), ("CurrentQuarterNonConsolidatedDuration")
				, ("LastQuarterNonConsolidatedInstant"), ("")
				, ("")
				, ("CurrentYTDNonConsolidatedDuration")
				, ("Prior1QuarterConsolidatedInstant"), ("Prior1QuarterConsolidatedDuration")
				, ("Prior1LastQuarterConsolidatedInstant"), ("")
				, ("")
				, ("Prior1YTDConsolidatedDuration")
				, ("Prior1QuarterNonConsolidatedInstant"), ("Prior1QuarterNonConsolidatedDuration")
				, ("Prior1LastQuarterNonConsolidatedInstant"), ("")
				, ("")
				, ("Prior1YTDNonConsolidatedDuration")
				, ("InterimConsolidatedInstant"), ("InterimConsolidatedDuration")
				, ("InterimNonConsolidatedInstant"), ("InterimNonConsolidatedDuration")
				, ("Prior1InterimConsolidatedInstant"), ("Prior1InterimConsolidatedDuration")
				, ("Prior1InterimNonConsolidatedInstant"), ("Prior1InterimNonConsolidatedDuration")
				, ("Prior2YearConsolidatedInstant"), ("")
				, ("Prior2YearNonConsolidatedInstant"), ("")
			};
		}

		/// <summary>
		/// コンテキストラベルを返す
		/// </summary>
		/// <param name="in_contextRef"></param>
		/// <returns></returns>
		private string getcontextreflabel(string in_contextRef)
		{
			// A context not listed here returns "", and doexport then skips the element.
			string contextReflabel = "";
			switch (in_contextRef)
			{
				case "DocumentInfo":
					contextReflabel = "提出日時点";
					break;
				case "CurrentYearConsolidatedInstant":
					contextReflabel = "当期連結時点";
					break;
				case "CurrentYearConsolidatedDuration":
					contextReflabel = "当期連結期間";
					break;
				case "CurrentYearNonConsolidatedInstant":
					contextReflabel = "当期個別時点";
					break;
				case "CurrentYearNonConsolidatedDuration":
					contextReflabel = "当期個別期間";
					break;
				case "Prior1YearConsolidatedInstant":
					contextReflabel = "前期連結時点";
					break;
				case "Prior1YearConsolidatedDuration":
					contextReflabel = "前期連結期間";
					break;
				case "Prior1YearNonConsolidatedInstant":
					contextReflabel = "前期個別時点";
					break;
				case "Prior1YearNonConsolidatedDuration":
					contextReflabel = "前期個別期間";
					break;
				case "CurrentQuarterConsolidatedInstant":
					contextReflabel = "当四半期会計期間連結時点";
					break;
				case "CurrentQuarterConsolidatedDuration":
					contextReflabel = "当四半期会計期間連結期間";
					break;
				case "LastQuarterConsolidatedInstant":
					contextReflabel = "前四半期会計期間連結時点";
					break;
				case "CurrentYTDConsolidatedDuration":
					contextReflabel = "当四半期累計期間連結期間";
					break;
				case "CurrentQuarterNonConsolidatedInstant":
					contextReflabel = "当四半期会計期間個別時点";
					break;
				case "CurrentQuarterNonConsolidatedDuration":
					contextReflabel = "当四半期会計期間個別期間";
					break;
				case "LastQuarterNonConsolidatedInstant":
					contextReflabel = "前四半期会計期間個別時点";
					break;
				case "CurrentYTDNonConsolidatedDuration":
					contextReflabel = "当四半期累計期間個別期間";
					break;
				case "Prior1QuarterConsolidatedInstant":
					contextReflabel = "前年度同四半期会計期間連結時点";
					break;
				case "Prior1QuarterConsolidatedDuration":
					contextReflabel = "前年度同四半期会計期間連結期間";
					break;
				case "Prior1LastQuarterConsolidatedInstant":
					contextReflabel = "前年度前四半期会計期間連結時点";
					break;
				case "Prior1YTDConsolidatedDuration":
					contextReflabel = "前年度同四半期累計期間連結期間";
					break;
				case "Prior1QuarterNonConsolidatedInstant":
					contextReflabel = "前年度同四半期会計期間個別時点";
					break;
				case "Prior1QuarterNonConsolidatedDuration":
					contextReflabel = "前年度同四半期会計期間個別期間";
					break;
				case "Prior1LastQuarterNonConsolidatedInstant":
					contextReflabel = "前年度前四半期会計期間個別時点";
					break;
				case "Prior1YTDNonConsolidatedDuration":
					contextReflabel = "前年度同四半期累計期間個別期間";
					break;
				case "InterimConsolidatedInstant":
					contextReflabel = "当中間期連結時点";
					break;
				case "InterimConsolidatedDuration":
					contextReflabel = "当中間期連結期間";
					break;
				case "InterimNonConsolidatedInstant":
					contextReflabel = "当中間期個別時点";
					break;
				case "InterimNonConsolidatedDuration":
					contextReflabel = "当中間期個別期間";
					break;
				case "Prior1InterimConsolidatedInstant":
					contextReflabel = "前中間期連結時点";
					break;
				case "Prior1InterimConsolidatedDuration":
					contextReflabel = "前中間期連結期間";
					break;
				case "Prior1InterimNonConsolidatedInstant":
					contextReflabel = "前中間期個別時点";
					break;
				case "Prior1InterimNonConsolidatedDuration":
					contextReflabel = "前中間期個別期間";
					break;
				case "Prior2YearConsolidatedInstant":
					contextReflabel = "前々期連結時点";
					break;
				case "Prior2YearNonConsolidatedInstant":
					contextReflabel = "前々期個別時点";
					break;
			}
			
			return contextReflabel;
		}
		
        /// <summary>
		/// edinetコード表の情報を取得
		/// キー：EDINETコード
		/// 値  ：提出者情報
		/// </summary>
        private Hashtable getedinetcodeinfo()
        {
            Hashtable edinetCode = new Hashtable();
			
			StreamReader reader = new StreamReader(CConst.edinetcodefilepath(), System.Text.Encoding.GetEncoding("shift_jis"));
			string str = reader.ReadLine();
			int line = 0;
			while (str != null)
			{
				// The first two lines are skipped as headings.
				if (2 <= line)
				{
					// The line is split on every comma; fields 0–2 are used as code, name and
					// address, and any later fields are ignored.
					string[] fields = str.Split(',');
					if (3 <= fields.Length)
					{
						SEdinetCodeInfo data = new SEdinetCodeInfo();
						data.code = fields[0];
						data.name = fields[1];
						data.address = fields[2];
                        // If a code appears more than once, the later line replaces the earlier
                        // one.
                        edinetCode[data.code] = data;
					}
				}
				
				line++;
				str = reader.ReadLine();
			}
			reader.Close();
			
			return edinetCode;
        }

    }
}
