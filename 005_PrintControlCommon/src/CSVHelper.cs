namespace PrintControl.Common
{
    using System;
    using System.Data;
    using System.IO;
    using System.Text;
    using System.Web;

    /// <summary>
    /// Writes a table as a CSV file (UTF-8 with BOM, a header row of the column names). In a web
    /// request the file is sent to the browser as a download.
    /// </summary>
    public class CSVHelper
    {
        private readonly DataTable table;

        public CSVHelper(DataTable table)
        {
            this.table = table;
        }

        /// <summary>
        /// A new file name in the temp folder, e.g. /tmp/20240131120000123.csv
        /// </summary>
        public string GetRandomFileName()
        {
            return Path.Combine(Path.GetTempPath(), DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".csv");
        }

        /// <summary>
        /// Writes the table to the file; in a web request the file is then sent and the
        /// response ends
        /// </summary>
        public void DataToCSV(string fileName)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                builder.Append(i == 0 ? string.Empty : ",").Append(Quote(table.Columns[i].ColumnName));
            }

            builder.Append("\r\n");
            foreach (DataRow row in table.Rows)
            {
                for (int i = 0; i < table.Columns.Count; i++)
                {
                    builder.Append(i == 0 ? string.Empty : ",").Append(Quote(Convert.ToString(row[i])));
                }

                builder.Append("\r\n");
            }

            File.WriteAllText(fileName, builder.ToString(), new UTF8Encoding(true));

            HttpContext context = HttpContext.Current;
            if (context != null)
            {
                context.Response.Clear();
                context.Response.ContentType = "text/csv";
                context.Response.AppendHeader("Content-Disposition", "attachment;filename=" + Path.GetFileName(fileName));
                context.Response.WriteFile(fileName);
                context.Response.End();
            }
        }

        private static string Quote(string value)
        {
            if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
            {
                return value;
            }

            return "\"" + value.Replace("\"", "\"\"") + "\"";
        }
    }
}
