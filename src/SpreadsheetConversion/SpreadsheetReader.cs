/*
 * Reads every sheet of a workbook file into rows of cell strings, skipping each sheet's first row,
 * and can join those rows into one delimited string. ReadRows opens the file and tries one NPOI
 * parser, XSSF or HSSF, chosen by a check on the file name, with the other as fallback. It treats
 * the column at index 7 as a date. If an attempt fails while `opened` is still empty, it copies
 * the file under a prefixed name and reads the copy instead; otherwise it retries up to three more
 * times before rethrowing. ReadCsvText calls ReadRows and joins cells and rows with looked-up
 * separators.
 */
using System.Collections.Generic;
using System;
using ResourceStrings;
using NPOI.XSSF.UserModel;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using System.IO;
namespace SpreadsheetConversion { 
    class SpreadsheetReader{
        
        /// <summary>
        /// Returns rows from every sheet in sheet order. filePath is cast to string at each use,
        /// and the copy retry reassigns it to the copy's path.
        /// </summary>
        public static List<string[]> ReadRows(object filePath)
        {
              IWorkbook workbook = null;
              
              string opened = string.Empty;
              string tempCopy = string.Empty;
              
              // Retry budget used only when a read fails after `opened` was set: three further
              // attempts on that path before the exception is rethrown.
              int i = 3; 
              
              List<string[]> result = new List<string[]>();
              // The loop ends only by returning the rows or by rethrowing; each continue below
              // starts a fresh full read.
              while (true){try{
                  List<string> Temps = new List<string>();
                  result.Clear();//重试时清空上一次读到的行
                  using (FileStream file = File.OpenRead((string)filePath))
                  {                     
                     opened = StringLookup.GetString(6400);
                     if (file.Name.ToLower().Contains(StringLookup.GetString(6418))){
                         try{
                           workbook=new XSSFWorkbook(file);
                          }catch (Exception){
                            // The failed XSSF attempt has already advanced the stream, so it is
                            // rewound before HSSF reads it from the start.
                            file.Position = 0;
                            workbook = new HSSFWorkbook(file);
                          }
                     }else{
                        try{workbook=new HSSFWorkbook(file);}catch{workbook=new XSSFWorkbook(file);}
                     }
                     for (int k = 0; k < workbook.NumberOfSheets; k++)
                     {
                           ISheet sheet = workbook.GetSheetAt(k);
                           // Starting at index 1 skips each sheet's first row; a null row adds no
                           // entry to the result.
                           for (int j = 1; j <= sheet.LastRowNum; j++)
                           {
                                IRow row = sheet.GetRow(j);
                                if (row != null)
                                {
                                      int cellCount = row.LastCellNum;
                                      for (int c = 0; c < cellCount; c++)
                                      {
                                            ICell cell = row.GetCell(c);
                                            string CellToStr = string.Empty;
                                            // A cell that throws during conversion is dropped, so
                                            // later cells in that row shift left by one in its
                                            // array.
                                            try
                                            {
                                                // Index 7, the eighth column, is the only one given
                                                // date handling. A numeric cell with a non-default
                                                // DateCellValue is formatted by DateTime.ToString in
                                                // the current culture; e.g. a value read as
                                                // 9999-12-31 parses with Year 9999 and becomes the
                                                // current time plus one month.
                                                if (c == 7){                                                       
                                                    if (cell == null){
                                                        CellToStr = "";                                
                                                    }else{
                                                      if (cell.CellType == CellType.Numeric && cell.DateCellValue != default(DateTime))
                                                      {
                                                           CellToStr = cell.DateCellValue.ToString();
                                                      }else{
                                                           CellToStr =cell.ToString();
                                                      }                                                       
                                                      if (DateTime.TryParse(CellToStr ,out DateTime dt) && dt.Year==9999){//处理到期日期为9999年的情况
                                                            CellToStr=DateTime.Now.AddMonths(1).ToString();
                                                      }                                                      
                                                    }
                                                }
                                                else
                                                {
                                                    CellToStr = cell?.ToString() ?? "";
                                                }
                                                Temps.Add(CellToStr);
                                            }
                                            catch (Exception)
                                            {
                                            }
                                      }
                                      // The unbraced outer if means padding applies only when 7 or
                                      // 8 cells were collected, filling them up to 9; e.g. 8 cells
                                      // gain one empty string, while 5 or 12 cells stay as they
                                      // are. The row is added either way.
                                      if (Temps.Count > 6)
                                      if (Temps.Count < 9){//不足9列时补空字符串
                                            for (int x = Temps.Count; x < 9; x++)
                                            {
                                                Temps.Add("");
                                            }
                                       } 
                                       // The values are copied into a new array because Temps is
                                       // cleared and reused for the next row.
                                       string[] Strs = new string[Temps.Count];
                                       for (int c = 0; c < Temps.Count; c++)
                                       {
                                            Strs[c] = Temps[c];
                                       }
                                       result.Add(Strs);
                                       Temps.Clear();
                                }
                          }
                       }
                  }
                  // When this holds after a copy retry, filePath names the copy made in the catch
                  // block, so only that copy is deleted and the original file stays.
                  if (((string)filePath).Contains(StringLookup.GetString(6432))&&tempCopy!="") {
                      try{File.Delete((string)filePath);
                      }catch { } //如果已建立temp文件并且修复成功，删除临时文件
                  }
                  return result;
                }catch (Exception)
                {
                   // `opened` is assigned only after File.OpenRead succeeds. While it is still
                   // empty, the file is copied beside itself under a prefixed name and the read
                   // restarts on that copy. If copying throws, execution falls through to the
                   // rethrow.
                   if (opened == ""){//读取不正常创建临时文件
                       try{
                          string sFile = Path.GetFileName((string)filePath);
                          string strName =((string)filePath).Replace(sFile, StringLookup.GetString(6432)+ sFile);
                          File.Copy((string)filePath,strName,true);
                          filePath = strName;
                          tempCopy = StringLookup.GetString(6450);//如果修改成功 temp不为空，删除临时文件
                          continue;
                        }catch{
                        }
                   }else{//还原后再次读取报错，
                        if (i > 0)
                        {
                             i--;
                             continue;
                        }
                   }
                   // Reached when the copy fails or the retry budget is spent; rethrows the
                   // exception from the latest attempt.
                   throw;
                }
              }
        } 
        /// <summary>
        /// Flattens the ReadRows output into one string. Cells within a row are joined by the
        /// string from key 6460 and rows by the one from key 846, with no quoting of values; e.g.
        /// rows [a,b] and [c] give a, cell separator, b, row separator, c.
        /// </summary>
        public static string ReadCsvText(object filePath){
            
                List<string[]> list = ReadRows(filePath);
                string str = "";
                foreach (string[] array in list)
                {
                     // The row separator is added only once some text exists, so leading rows that
                     // produce empty text get no separator before the next row.
                     if (str != "")
                     {
                         str += StringLookup.GetString(846);
                     }
                     if (array.Length > 0)
                     {
                         str += array[0];
                     }
                     for (int i = 1; i < array.Length; i++)
                     {
                           str = str + StringLookup.GetString(6460) + array[i];
                     }
                }
                return str;
        }
    }
}
