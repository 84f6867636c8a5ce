/*
 * Numeric codes that CExport.doexport returns when an export cannot start; a return of 0 means
 * success.
 */
namespace edinet2csv
{
    class CErrorCode
    {
        public const int ERROR_CSV_PATH_UNDEFINED = 1001;       // CSV格納場所が未指定
        public const int ERROR_EDINET_PATH_UNDEFINED = 1002;    // EDINET格納場所が未指定
        public const int ERROR_EXPORT_FIELD_UNDEFINED = 1003;   // 出力項目が未指定
        public const int ERROR_XBRL_FILE_NOT_EXIST = 1004;      // XBRLファイルが存在しない
        public const int ERROR_EXPORT_REPORT_UNDEFINED = 1005;  // 出力書類が未指定
    }
}
