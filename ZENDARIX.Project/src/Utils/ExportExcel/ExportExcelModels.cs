/*
 * Option objects for the sheet helpers. RangeStyleSetting is the cell style SetRange applies,
 * ListRowColMergeSetting tells InsertListRow where a horizontal merge starts and how far it
 * reaches, and DefineRange overrides alignment and fill for named columns.
 */
using Syncfusion.XlsIO;
namespace ZENDARIX.Project.Utils.ExportExcel
{
    public class ExportExcelModels
    {
        /// <summary>
        /// 設置單元格樣式欄位
        /// </summary>
        public class RangeStyleSetting
        {
            /// <summary>
            /// These defaults apply whenever a helper receives a null style: transparent fill,
            /// Arial 11 not bold, height 18, wrapped and centered.
            /// </summary>
            public RangeStyleSetting(){
                this.Color = System.Drawing.Color.Transparent;
                this.FontName = "Arial";
                this.RowHeight = 18.0d;
                this.WrapText=true;
                this.FontSize = 11;
                this.FontBold = false;
                this.ExcelHAlign = ExcelHAlign.HAlignCenter;
            }

            /// <summary>
            /// 填色，默認透明
            /// </summary>
            public System.Drawing.Color Color { get; set; }
            /// <summary>
            /// 字型 默認Arial
            /// </summary>
            public string FontName { get; set; }
            /// <summary>
            /// 行高  默認18
            /// </summary>
            public double RowHeight { get; set; }
            /// <summary>
            /// 自動換行默認 true;
            /// </summary>
            public bool WrapText { get; set; }
            /// <summary>
            /// 字體大下 默認11
            /// </summary>
            public int FontSize { get; set; }
            /// <summary>
            /// 字體粗細，默認false
            /// </summary>
            public bool FontBold { get; set; }
            /// <summary>
            /// 水平對齊方式
            /// </summary>
            public ExcelHAlign ExcelHAlign { get; set; }

        }

        /// <summary>
        /// 設置行資料合併欄位
        /// </summary>
        public class ListRowColMergeSetting {

            public ListRowColMergeSetting() {
                // MergeLength counts extra columns beyond the start cell, so the default 1 merges
                // two cells.
                this.MergeLength = 1;
            }
            public string StartDataName { get; set; }

            public int MergeLength { get; set; }

            /// <summary>
            /// Null falls back to the alignment of the style passed with the row.
            /// </summary>
            public ExcelHAlign? ExcelHAlign { get; set; }
        }

        public class DefineRange {

            /// <summary>
            /// Entries are matched against the marker's column names; a null Color or ExcelHAlign
            /// leaves the row style's value in place.
            /// </summary>
            public string[] DataName { get; set; }
            public ExcelHAlign? ExcelHAlign { get; set; }
            public System.Drawing.Color? Color { get; set; }
        }
    }
}
