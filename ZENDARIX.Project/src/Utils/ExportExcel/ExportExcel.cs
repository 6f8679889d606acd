/*
 * Fills Excel workbooks from a template through Syncfusion XlsIO and returns or saves them as XLS.
 * ExportExcelAbs opens the template, and its template and export workbook fields point to the same
 * workbook; AddSheet copies or renames a template sheet, gives it a unique name and passes it to a
 * SheetAbs subclass. SheetAbs.SetSheet finds a JSON "DataList" marker cell that lists the column
 * names and marks where rows begin, deletes it, then calls the subclass's SetData, which can fill
 * the sheet with ReplaceSheetData, InsertListRow and the SetRowMarge methods. Exporting or saving
 * removes the first sheet, writes the file, closes the workbook and disposes the engine, so it
 * comes after every AddSheet call and ends the object's use.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Syncfusion.XlsIO;
using static ZENDARIX.Project.Utils.ExportExcel.ExportExcelModels;
using ZENDARIX.Project.Utils.Log;
namespace ZENDARIX.Project.Utils.ExportExcel
{    
    /// <summary>
    /// Holds the export interface, the workbook wrapper and the sheet base class as nested types.
    /// </summary>
    public class ExportExcelCore
    {
        /// <summary>
        /// 導出Excel介面
        /// </summary>
        public interface ExportExcel
        {
            /// <summary>
            /// 載出Excel
            /// </summary>
           public MemoryStream ExportExcel();
            
            /// <summary>
            /// 保存Excel
            /// </summary>
            public void SaveExcel(String fileName);

        }

        /// <summary>
        /// 匯出excel類
        /// </summary>
        public class ExportExcelAbs : ExportExcel
        {
            /// <summary>
            /// excel引擎
            /// </summary>
            private ExcelEngine ExcelEngine;
            /// <summary>
            /// excel模板
            /// </summary>
            private IWorkbook TmpWorkbook;
            /// <summary>
            /// 把要導出的excel
            /// </summary>
            public IWorkbook ExportWorkbook;
            /// <summary>
            /// 導出的excel名字
            /// </summary>
            private string FileName { get; set; }

            /// <summary>
            /// 占位Sheet
            /// </summary>
            int PlaceholderSheetIndex=0;
         
            /// <summary>
            /// 構造方法
            /// </summary>
            public ExportExcelAbs(string fileName, string templatePath)
            {
                this.FileName = fileName;
                // The engine owns the opened workbook; whichever export or save method runs
                // disposes it.
                this.ExcelEngine=new ExcelEngine();

                this.TmpWorkbook = this.ExcelEngine.Excel.Workbooks.Open(templatePath);
                // No separate output workbook is made: sheet copies go into the template workbook
                // itself, and the export methods remove whatever sheet is at index 0 at that time,
                // which is the template's first sheet unless a copy was placed before it.
                this.ExportWorkbook = TmpWorkbook;
            }

            /// <summary>
            /// 新增sheet
            /// </summary>
            /// <param name="action">填充Sheet元素的類</param>
            /// <param name="sheetName">sheetName</param>
            /// <param name="tmpSheetIndex">填充的模板sheet在模板中的索引</param>
            /// <param name="bBefore">true：參考Sheet之前,反則之後</param>
            public void AddSheet<T>(T action, string sheetName, int tmpSheetIndex, bool bBefore=false)where T:SheetAbs
            {
                // The reference sheet is read from the export workbook, so tmpSheetIndex counts
                // any copies already inserted ahead of it.
                IWorksheet Sheet=this.ExportWorkbook.Worksheets[tmpSheetIndex];
                
                // When bBefore is true the copy goes in front of the reference sheet; otherwise
                // AddCopy adds it.
                if (bBefore == true)                
                    Sheet=this.ExportWorkbook.Worksheets.AddCopyBefore(Sheet);                
                else
                    Sheet=this.ExportWorkbook.Worksheets.AddCopy(Sheet);
                // Counts sheets already using the name, taken after the copy is added. Example
                // with "Report": the first call finds none and names the copy "Report"; the second
                // finds "Report" and uses "Report(1)"; the third finds both and uses "Report(2)".
                var num = this.ExportWorkbook.Worksheets.Count(c => c.Name == sheetName || c.Name.StartsWith(sheetName + "("));
                if (num == 0)
                {
                    Sheet.Name = sheetName;
                }
                else
                {
                    Sheet.Name = sheetName + "(" + num.ToString() + ")" ;
                }
                // The sheet is looked up again under its new name and handed to SetSheet, which
                // reads the marker and runs the subclass's SetData on it.
                action.SetSheet(this.ExportWorkbook.Worksheets[Sheet.Name]);
            }

            /// <summary>
            /// 新增sheet
            /// </summary>
            /// <param name="action">填充Sheet元素的類</param>
            /// <param name="sheetName">sheetName</param>
            /// <param name="tmpSheetIndex">填充的模板sheet在模板中的索引</param>
            /// <param name="bBefore">true：參考Sheet之前,反則之後</param>
            [Obsolete]
            public void AddSheet2<T>(T action, string sheetName, int tmpSheetIndex, bool bBefore = false) where T : SheetAbs
            {
                // TmpWorkbook is the same workbook object as ExportWorkbook, so the reference
                // sheet is chosen as in AddSheet.
                IWorksheet Sheet = this.TmpWorkbook.Worksheets[tmpSheetIndex];
                if (bBefore == true)
                    Sheet = ExportWorkbook.Worksheets.AddCopyBefore(Sheet);
                else
                    Sheet = ExportWorkbook.Worksheets.AddCopy(Sheet);

                var num = this.ExportWorkbook.Worksheets.Count(c => c.Name == sheetName || c.Name.StartsWith(sheetName + "("));
                if (num == 0)
                {
                    Sheet.Name = sheetName;
                }
                else
                {
                    Sheet.Name = sheetName + "(" + num.ToString() + ")";
                }

                // Each call finds its own marker, "DataList1" to "DataList4", and runs SetData2
                // with that index; the row position and column list are replaced on every call
                // that finds its marker.
                action.SetSheet2(this.ExportWorkbook.Worksheets[Sheet.Name],1);
                action.SetSheet2(this.ExportWorkbook.Worksheets[Sheet.Name], 2);
                action.SetSheet2(this.ExportWorkbook.Worksheets[Sheet.Name], 3);
                action.SetSheet2(this.ExportWorkbook.Worksheets[Sheet.Name], 4);


            }
            /// <summary>
            /// 新增sheet
            /// </summary>
            /// <param name="action">填充Sheet元素的類</param>
            /// <param name="sheetName">sheetName</param>
            /// <param name="tmpSheetIndex">填充的模板Sheet在模板中的索引</param>
            /// <param name="bBefore">true：參考Sheet之前,反則之後</param>
            public void AddSheet<T>(T action, string sheetName, int tmpSheetIndex, List<int> noSelectColIndex, int SelectColIndexCount, int amount, bool bBefore = false) where T : SheetAbs
            {
                // No copy is made here: the template sheet at tmpSheetIndex is itself renamed and
                // filled.
                IWorksheet Sheet = this.ExportWorkbook.Worksheets[tmpSheetIndex];
                var num = this.ExportWorkbook.Worksheets.Count(c => c.Name == sheetName || c.Name.StartsWith(sheetName + "("));
                if (num == 0)
                {
                    Sheet.Name = sheetName;
                }
                else
                {
                    Sheet.Name = sheetName + "(" + num.ToString() + ")";
                }
                action.SetSheet(this.ExportWorkbook.Worksheets[Sheet.Name]);
                for (int i = 0; i < noSelectColIndex.Count; i++)
                {
                    // Each deletion shifts later columns left by one, so subtracting i keeps later
                    // indexes on their original columns; the list must be ascending. Example: [2,
                    // 5] deletes column 2, then column 4, which was column 5.
                    Sheet.DeleteColumn(noSelectColIndex[i] - i);
                }
                // Draws a thin border on column SelectColIndexCount + 1 for amount rows starting
                // at row 3; amount 10 covers rows 3 to 12.
                for(int y=3;y<= amount + 2; y++) {
                    Sheet[y, SelectColIndexCount + 1].BorderAround(ExcelLineStyle.Thin);
                }
            }

            /// <summary>
            /// 導出Excel
            /// </summary>
            public MemoryStream ExportExcel()
            {
                // Removes the sheet at index 0 before saving, so it is left out of the output.
                this.ExportWorkbook.Worksheets[PlaceholderSheetIndex].Remove();
                MemoryStream memoryStream = new MemoryStream();
                // Writes the workbook in the older XLS format, then closes it and disposes the
                // engine, so the object cannot export again.
                ExportWorkbook.SaveAs(memoryStream, ExcelSaveType.SaveAsXLS);
                ExportWorkbook.Close();
                this.ExcelEngine.Dispose();
                // Rewinds the stream so the caller reads the file from its first byte.
                memoryStream.Position = 0;
                return memoryStream;
            }
            /// <summary>
            /// 导出指定的sheet页
            /// </summary>
            public MemoryStream ExportExcel2Sheet()
            {
                this.ExportWorkbook.Worksheets[PlaceholderSheetIndex].Remove();
                // After the first removal the next sheet moves to index 0, so this call removes
                // the second sheet of the original order.
                this.ExportWorkbook.Worksheets[PlaceholderSheetIndex].Remove();
                MemoryStream memoryStream = new MemoryStream();
                ExportWorkbook.SaveAs(memoryStream, ExcelSaveType.SaveAsXLS);
                ExportWorkbook.Close();
                this.ExcelEngine.Dispose();
                memoryStream.Position = 0;
                return memoryStream;
            }

            public void SaveExcel(string fileName)
            {
                // Removes the first sheet like ExportExcel, then writes to the path given rather
                // than the FileName field.
                this.ExportWorkbook.Worksheets[PlaceholderSheetIndex].Remove();
                ExportWorkbook.SaveAs(fileName, ExcelSaveType.SaveAsXLS);
                ExportWorkbook.Close();
                this.ExcelEngine.Dispose();
            }

        }


        /// <summary>
        /// 匯出excelsheet抽象類
        /// </summary>
        public abstract class SheetAbs : ISheet
        {
            /// <summary>
            /// excelsheet
            /// </summary>
            private IWorksheet Worksheet { get; set; }
            /// <summary>
            /// 資料欄位陣列
            /// </summary>
            private List<string> RowDatas { get; set; }
            /// <summary>
            /// 當前資料行
            /// </summary>
            private int RowIndex { get; set; }
            /// <summary>
            ///  定額資料行
            /// </summary>
            private int ListFirstRowIndex { get; set; }
            /// <summary>
            /// 當前資料列
            /// </summary>
            private int ColIndex { get; set; }

            /// <summary>
            /// 資料行高
            /// </summary>

            private double RowHight { get; set; }

            /// <summary>
            /// 設置sheet資料的允許一次一行
            /// </summary>
            public IWorksheet SetSheet(IWorksheet worksheet)
            {
                this.Worksheet = worksheet;
              
                // The marker cell holds JSON such as {"DataList":["Name","Qty"]}, listing
                // row-object property names in column order.
                IRange s = this.Worksheet.FindFirst("DataList", ExcelFindType.Text);


                // Without a marker the row, column and name list keep their earlier values (zero
                // and null on a new instance) and SetData still runs.
                if (s != null)
                {
                    RowDatas = JsonConvert.DeserializeObject<DataListConfig>(s.Text).DataList.ToList();
                    // RowIndex starts one row above the marker because InsertListRow increments
                    // before inserting. Example: a marker at row 5, column 2 gives RowIndex 4 and
                    // ColIndex 2; once row 5 is deleted, the first inserted row lands at row 5,
                    // where the marker was.
                    RowIndex = s.Row - 1;
                    ListFirstRowIndex = s.Row - 1;
                    ColIndex = s.Column;
                    RowHight = worksheet[RowIndex, ColIndex].RowHeight;
                    // Deleting the marker row keeps the JSON out of the output and lets inserted
                    // rows take its place.
                    this.Worksheet.DeleteRow(s.Row);
                }               
                   



                // Runs the subclass's fill only after the marker position and column list are set,
                // since InsertListRow and SetRowMarge depend on them.
                SetData();
                return this.Worksheet;
            }


            public IWorksheet SetSheet2(IWorksheet worksheet ,int index)
            {
                this.Worksheet = worksheet;

                // Searches for "DataList" followed by the index, and reads the matching DataList1
                // to DataList4 array from the marker's JSON.
                IRange s = this.Worksheet.FindFirst("DataList"+index, ExcelFindType.Text);

                if (s != null) {
                    if (index == 1)
                        RowDatas = JsonConvert.DeserializeObject<DataListConfig>(s.Text).DataList1.ToList();
                    if (index == 2)
                        RowDatas = JsonConvert.DeserializeObject<DataListConfig>(s.Text).DataList2.ToList();
                    if (index == 3)
                        RowDatas = JsonConvert.DeserializeObject<DataListConfig>(s.Text).DataList3.ToList();
                    if (index == 4)
                        RowDatas = JsonConvert.DeserializeObject<DataListConfig>(s.Text).DataList4.ToList();
                    RowIndex = s.Row - 1;
                    ListFirstRowIndex = s.Row - 1;
                    LogHelper.WriteLog("RowIndex：" + RowIndex.ToString(), "OP");
                    LogHelper.WriteLog("ListFirstRowIndex：" + ListFirstRowIndex.ToString(), "OP");
                    ColIndex = s.Column;
                    RowHight = worksheet[RowIndex, ColIndex].RowHeight;
                    this.Worksheet.DeleteRow(s.Row);
                }
                // SetData2 receives the same index so the subclass can fill the list that this
                // marker describes.
                SetData2(index);
                return this.Worksheet;
            }


            /// <summary>
            /// Shape of a marker cell's JSON; Newtonsoft matches keys to these properties. The
            /// array for the list being read must be present, because ToList is called on it.
            /// </summary>
            public struct DataListConfig
            {                 
                public string[] DataList { get; set; }

                public string[] DataList1 { get; set; }

                public string[] DataList2 { get; set; }

                public string[] DataList3 { get; set; }

                public string[] DataList4 { get; set; }

            }

            /// <summary>
            /// 填充資料
            /// </summary>
            public abstract void SetData();
            /// <summary>
            /// Fills the list named by the DataList marker with this index, 1 to 4, after SetSheet2
            /// has set the row position.
            /// </summary>
            public abstract void SetData2(int index);
            /// <summary>
            /// 替換Sheet表格內容資料
            /// </summary>
            public void ReplaceSheetData<T>(T data)
            {
                // Placeholder names are matched against the public instance properties of data.
                System.Reflection.PropertyInfo[] fieldInfos=data.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
               

                IRange[] ranges= Worksheet.FindAll("Data:", ExcelFindType.Text);
                // The null check makes a sheet with no placeholders a no-op.
                foreach (var range in ranges??new IRange[0])
                {
                    if(range.Text!=null){

                        // Takes the text between "[Data:" and the next "]"; a cell "Total:
                        // [Data:Amount] USD" yields "Amount". Only the first placeholder in a cell
                        // is read here.
                        var oldValue = Regex.Match(range.Text, @"(?<=\[Data:).*?(?=])").Value;
                        var propertyInfo= fieldInfos.FirstOrDefault(f => f.Name == oldValue); 
                        // A name with no matching property is replaced by empty text.
                        var val= propertyInfo == null?"":propertyInfo.GetValue(data);
                        // Replace works across the whole sheet, so every cell holding the same
                        // placeholder gets the value; Amount = 12.5 turns the example cell into
                        // "Total: 12.5 USD".
                        Worksheet.Replace($"[Data:{oldValue}]", val == null ? "" : val.ToString());
                    }
                }
            }

            /// <summary>
            /// 插入一行
            /// </summary>
            public void InsertListRow<T>(T rowData, RangeStyleSetting styleSetting = null, ListRowColMergeSetting mergeSetting = null, List<DefineRange> defineRangeList = null)
            {
                // The default style is used when none is passed; a passed one is changed during
                // the loop and restored after each cell.
                if(styleSetting == null) styleSetting = new RangeStyleSetting();
                RowIndex++;
                // Each call moves down one row and inserts there, so successive calls add rows in
                // call order below the marker's position.
                Worksheet.InsertRow(RowIndex);
                System.Reflection.PropertyInfo[] fieldInfos = rowData.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
                int MergeOffset = 0;
                foreach (var item in RowDatas)
                {
             
                    int RangeRowIndex = RowIndex;
                    // The column is the marker column plus the name's position, shifted right by
                    // merges earlier in the row. Example: names [A, B, C], ColIndex 2, a merge
                    // starting at B with length 1: A goes to 2, B to 3 merged through 4, C to 5.
                    // IndexOf returns the first match, so a name listed twice maps to the first
                    // position.
                    int RangeColIndex = ColIndex + RowDatas.IndexOf(item) + MergeOffset;
                    int MarterIndex = 0;
                    if (mergeSetting != null && mergeSetting.StartDataName != null) {
                        if (item == mergeSetting.StartDataName) {
                            MarterIndex = RowDatas.IndexOf(mergeSetting.StartDataName);
                            if (MarterIndex == -1)
                            {
                                mergeSetting.MergeLength = 0;
                                MarterIndex = 0;
                            }
                            if (mergeSetting != null && RowDatas.IndexOf(item) == MarterIndex)
                            {
                                // Styles the cells the merge will cover before merging, so the
                                // whole merged block gets the style and border.
                                for (int i = 0; i < mergeSetting.MergeLength; i++)
                                {
                                    SetRange(Worksheet[RowIndex, ColIndex + RowDatas.IndexOf(item) + 1 + i], null, styleSetting);
                                }
                                this.Worksheet[RowIndex, ColIndex + MarterIndex, RowIndex, ColIndex + MarterIndex + mergeSetting.MergeLength].Merge();
                                this.Worksheet[RowIndex, ColIndex + MarterIndex, RowIndex, ColIndex + MarterIndex + mergeSetting.MergeLength].BorderAround(ExcelLineStyle.Thin);
                                this.Worksheet[RowIndex, ColIndex + MarterIndex, RowIndex, ColIndex + MarterIndex + mergeSetting.MergeLength].HorizontalAlignment = mergeSetting.ExcelHAlign ?? styleSetting.ExcelHAlign;
                                // Later columns shift right by the columns this merge absorbed.
                                MergeOffset += mergeSetting.MergeLength;
                            }
                        }
                    }
                    // Saves the style's alignment and fill so DefineRange overrides apply only to
                    // this column and are undone after it.
                    ExcelHAlign ExcelHAlign = styleSetting.ExcelHAlign;
                    System.Drawing.Color Color = styleSetting.Color;
                    if (defineRangeList != null)
                    {
                        foreach (var p in defineRangeList) {
                            foreach (var n in p.DataName)
                            {
                                if (n == item) {
                                    styleSetting.ExcelHAlign = p.ExcelHAlign??styleSetting.ExcelHAlign;
                                    styleSetting.Color = p.Color ?? styleSetting.Color;
                                }
                            }
                        }
                    }

                    var propertyInfo = fieldInfos.FirstOrDefault(f => f.Name ==item);
                    // Writes the value of the property named by this column, or empty text if the
                    // row object has no such property.
                    SetRange(Worksheet[RowIndex, RangeColIndex],propertyInfo == null?"":propertyInfo.GetValue(rowData),styleSetting);
                    styleSetting.ExcelHAlign = ExcelHAlign;
                    styleSetting.Color = Color;
                }
            }
            /// <summary>
            /// 設置單元格
            /// </summary>
            /// <param name="range">單元格的range</param>
            /// <param name="value">值null時設置為空字符窜，其他則為value.ToString()</param>
            public void SetRange(IRange range, object value = null, RangeStyleSetting styleSetting = null)
            {
                if (styleSetting == null) styleSetting = new RangeStyleSetting();
                range.Text = value == null ? "" : value.ToString();
                // Each call sets fill, border, row height, font, alignment and wrap from
                // styleSetting, overwriting those template settings for this cell.
                range.CellStyle.Color = styleSetting.Color;
                range.BorderAround(ExcelLineStyle.Thin);
                range.RowHeight = styleSetting.RowHeight;
                range.CellStyle.Font.FontName = styleSetting.FontName;
                range.HorizontalAlignment = styleSetting.ExcelHAlign;
                range.CellStyle.WrapText = styleSetting.WrapText;
                range.CellStyle.Font.FontName = styleSetting.FontName;
                range.CellStyle.Font.Size = styleSetting.FontSize;
                range.CellStyle.Font.Bold = styleSetting.FontBold;
                    
            }
            /// <summary>
            /// 依照依照列名稱合併列資料
            /// </summary>
            public void SetRowMarge(string[] ColNames)
            {
                // Merges vertical runs of equal text in each named column, starting one row above
                // the first data row. A column name missing from the list gives IndexOf -1, which
                // points one column left of ColIndex.
                foreach (var ColName in ColNames) {
                    int ColNameIndex = ColIndex + RowDatas.IndexOf(ColName);
                    int startIndex = ListFirstRowIndex;
                    string tmpText = "";
                    // Worksheet.Rows.Length is treated as the last row, and the index goes one
                    // past it to force the final run to merge. Example with ListFirstRowIndex 4,
                    // rows 5 to 7 holding X, X, Y and Length 7: row 4 closes a one-cell run, row 7
                    // merges 5 to 6, and row 8 merges 7 alone.
                    for (int i = ListFirstRowIndex; i < Worksheet.Rows.Length + 2; i++)
                    {
                        if (i > Worksheet.Rows.Length || Worksheet[i, ColNameIndex].Text != tmpText)
                        {
                            Worksheet[startIndex, ColNameIndex, i == ListFirstRowIndex ? ListFirstRowIndex : i - 1, ColNameIndex].Merge();
                            startIndex = i;
                            tmpText = Worksheet[i, ColNameIndex].Text;
                        }
                    }
                } 
            }

            /// <summary>
            /// 依照依照列名稱合併列資料
            /// </summary>
            /// <param name="ColNames">需要合併的row名稱陣列</param>
            /// <param name="startIndex">资料开始位置</param>
            public void SetRowMarge(string[] ColNames,int? startIndex=null)
            {
                // A call with only ColNames binds to the first overload, because C# prefers the
                // candidate with no omitted optional arguments; this one runs when startIndex is
                // passed, even as null, and then starts at the first inserted row.
                if(!startIndex.HasValue) startIndex = ListFirstRowIndex+ 1;
                int dataStartIndex = startIndex.Value;

                foreach (var ColName in ColNames)
                {
                    startIndex = dataStartIndex;
                    int ColNameIndex = ColIndex + RowDatas.IndexOf(ColName);
                    
                    // Starting from the first row's own text avoids the one-cell run the first
                    // overload closes on entry.
                    string tmpText = Worksheet[startIndex.Value, ColNameIndex].Text;
      
                    for (int i = startIndex.Value; i < Worksheet.Rows.Length + 2; i++)
                    {
                        if (i > Worksheet.Rows.Length || Worksheet[i, ColNameIndex].Text != tmpText)
                        {
                            Worksheet[startIndex.Value, ColNameIndex, i == startIndex.Value ? startIndex.Value : i - 1, ColNameIndex].Merge();
                            Worksheet[startIndex.Value, ColNameIndex, i == startIndex.Value ? startIndex.Value : i - 1, ColNameIndex].VerticalAlignment = ExcelVAlign.VAlignCenter;
                            Worksheet[startIndex.Value, ColNameIndex, i == startIndex.Value ? startIndex.Value : i - 1, ColNameIndex].HorizontalAlignment = ExcelHAlign.HAlignCenter;
                            startIndex = i;
                            tmpText = Worksheet[i, ColNameIndex].Text;
                        }
                    }
                }
            }

            /// <summary>
            /// 依照參考列名 依照依照列名稱合併列資料
            /// </summary>
            public void SetRowMarge(string[] ColNames,string RefColName)
            {

                // Run boundaries come only from the reference column, and every listed column is
                // merged over those same row spans, even where its own text differs inside a span.
                int RefColNameIndex = ColIndex + RowDatas.IndexOf(RefColName);
                int startIndex = ListFirstRowIndex;
                string tmpText = "";
                for (int i = ListFirstRowIndex; i < Worksheet.Rows.Length + 2; i++)
                {
                    if (i > Worksheet.Rows.Length || Worksheet[i, RefColNameIndex].Text != tmpText)
                    {
                        foreach (var ColName in ColNames)
                        {

                            int ColNameIndex = ColIndex + RowDatas.IndexOf(ColName);

                            Worksheet[startIndex, ColNameIndex, i == ListFirstRowIndex ? ListFirstRowIndex : i - 1, ColNameIndex].Merge();


                        }
                        startIndex = i;
                        tmpText = Worksheet[i, RefColNameIndex].Text;
                    }
                }
            }

            /// <summary>
            /// Row span, inclusive, of one group found in the group column.
            /// </summary>
            public class groupItem { 
                public int startRow { get; set; }

                public int endRow { get; set; }
            }

            /// <summary>
            /// First merges runs in the group column and records each run's span, then merges
            /// equal-text runs in the other columns within each span only, so no merge crosses a
            /// group boundary. Example: group rows 5 to 8 holding A, A, B, B give spans 5–6 and
            /// 7–8.
            /// </summary>
            public void SetRowMargeByGroup(string[] ColNames, string groupName,int? startIndex = null)
            {
                if (!startIndex.HasValue) startIndex = ListFirstRowIndex + 1;
                List<groupItem> groupItems = new List<groupItem>();




                int groupColIndex = ColIndex + RowDatas.IndexOf(groupName);
                int startRowIndex = startIndex.Value;
                string tmpText = Worksheet[startRowIndex, groupColIndex].Text;
                for (int i = startIndex.Value; i < Worksheet.Rows.Length + 2; i++)
                {
                    if (i > Worksheet.Rows.Length || Worksheet[i, groupColIndex].Text != tmpText)
                    {
                        groupItems.Add(new groupItem { startRow = startRowIndex, endRow = i - 1 });

                        Worksheet[startRowIndex, groupColIndex, i == startIndex.Value ? startIndex.Value : i - 1, groupColIndex].Merge();
                        Worksheet[startRowIndex, groupColIndex, i == startIndex.Value ? startIndex.Value : i - 1, groupColIndex].VerticalAlignment = ExcelVAlign.VAlignCenter;
                        Worksheet[startRowIndex, groupColIndex, i == startIndex.Value ? startIndex.Value : i - 1, groupColIndex].HorizontalAlignment = ExcelHAlign.HAlignCenter;
                        startRowIndex = i;
                        tmpText = Worksheet[i, groupColIndex].Text;
                    }
                }

                // The group column is skipped here because the first pass already merged it.
                foreach (var ColName in ColNames.ToList().Where(w => w != groupName)) {
                    foreach (var item in groupItems) {
                        int ColNameIndex = ColIndex + RowDatas.IndexOf(ColName);
                        int startRowIndex2 = item.startRow;
                        string tmpText1 = Worksheet[startRowIndex2, ColNameIndex].Text;
                        for (int j = item.startRow; j <= item.endRow; j++) {
                            if (Worksheet[j, ColNameIndex].Text != tmpText1) {
                                Worksheet[startRowIndex2, ColNameIndex, j == item.startRow ? item.startRow : j - 1, ColNameIndex].Merge();
                                Worksheet[startRowIndex2, ColNameIndex, j == item.startRow ? item.startRow : j - 1, ColNameIndex].VerticalAlignment = ExcelVAlign.VAlignCenter;
                                Worksheet[startRowIndex2, ColNameIndex, j == item.startRow ? item.startRow : j - 1, ColNameIndex].HorizontalAlignment = ExcelHAlign.HAlignCenter;
                                startRowIndex2 = j;
                                tmpText1 = Worksheet[j, ColNameIndex].Text;
                            }
                            else if (j == item.endRow) {
                                Worksheet[startRowIndex2, ColNameIndex, j, ColNameIndex].Merge();
                                Worksheet[startRowIndex2, ColNameIndex, j, ColNameIndex].VerticalAlignment = ExcelVAlign.VAlignCenter;
                                Worksheet[startRowIndex2, ColNameIndex, j, ColNameIndex].HorizontalAlignment = ExcelHAlign.HAlignCenter;
                                startRowIndex2 = j;
                                tmpText1 = Worksheet[j, ColNameIndex].Text;
                            }
                        }
                    }
                }
            }


            public void SetRowMargeFollowUp()
            {

                // Merges the first column from row 5 to the last row into one centered cell, at a
                // fixed position that does not depend on the marker.
                Worksheet[5, 1, Worksheet.Rows.Length, 1].Merge();                
                Worksheet[5, 1, Worksheet.Rows.Length, 1].VerticalAlignment = ExcelVAlign.VAlignCenter;
                Worksheet[5, 1, Worksheet.Rows.Length, 1].HorizontalAlignment = ExcelHAlign.HAlignCenter;

            }
        }

        /// <summary>
        /// 匯出excel通用接口
        /// </summary>
        public interface ISheet
        {
            /// <summary>
            /// 設置sheet表格
            /// </summary>
            /// <returns>sheet表格</returns>
            public IWorksheet SetSheet(IWorksheet worksheet);

            /// <summary>
            /// Fills the list described by marker "DataList" plus index; SheetAbs implements it.
            /// </summary>
            public IWorksheet SetSheet2(IWorksheet worksheet,int index);



        }

    }
}
