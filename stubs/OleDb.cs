// Stand-in for the Excel OLE DB provider (Microsoft.ACE.OLEDB.12.0), which is Windows-only and which
// Mono's System.Data does not implement. It holds only what Form1.readExcelData calls: it reads the
// workbook named by "Data Source=" and the sheet named in "select * from [Sheet$]" with
// ExcelDataReader, takes the first row as column names (HDR=YES) and gives empty cells as DBNull.
using System.IO;
using ExcelDataReader;

namespace System.Data.OleDb
{
	public class OleDbConnection : IDisposable
	{
		public OleDbConnection(string connectionString)
		{
			foreach (string part in connectionString.Split(';'))
			{
				string[] pair = part.Split(new char[] { '=' }, 2);
				if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
					this.DataSource = pair[1].Trim();
			}
		}

		internal string DataSource { get; private set; }

		public void Dispose()
		{
		}
	}

	public class OleDbDataAdapter : IDisposable
	{
		private readonly string selectCommandText;
		private readonly OleDbConnection connection;

		public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
		{
			this.selectCommandText = selectCommandText;
			this.connection = selectConnection;
		}

		public int Fill(DataSet dataSet)
		{
			int start = this.selectCommandText.IndexOf('[') + 1;
			string sheetName = this.selectCommandText.Substring(start, this.selectCommandText.IndexOf("$]", StringComparison.Ordinal) - start);
			if (!File.Exists(this.connection.DataSource))
				throw new FileNotFoundException("Could not find file '" + Path.GetFullPath(this.connection.DataSource) + "'.");
			using (FileStream stream = File.OpenRead(this.connection.DataSource))
			using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
			{
				do
				{
					if (reader.Name != sheetName)
						continue;
					DataTable table = new DataTable(sheetName);
					if (reader.Read())
					{
						for (int i = 0; i < reader.FieldCount; i++)
						{
							string header = Convert.ToString(reader.GetValue(i));
							table.Columns.Add(header == string.Empty ? "F" + (i + 1) : header, typeof(object));
						}
					}
					while (reader.Read())
					{
						DataRow row = table.NewRow();
						for (int i = 0; i < table.Columns.Count && i < reader.FieldCount; i++)
							row[i] = reader.GetValue(i) ?? DBNull.Value;
						table.Rows.Add(row);
					}
					dataSet.Tables.Add(table);
					return table.Rows.Count;
				}
				while (reader.NextResult());
			}
			throw new InvalidOperationException("'" + sheetName + "$' is not a valid name. Make sure that it does not include invalid characters or punctuation and that it is not too long.");
		}

		public void Dispose()
		{
		}
	}
}
