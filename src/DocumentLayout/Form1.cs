/*
 * Fills a certificate template image with student and school names read from Sheet1 of input.xls
 * in the working directory. It previews one record at a time and prints one certificate per
 * record. readExcelData rebuilds the name lists and numberOfRecords; the navigation handlers call
 * it before moving m_current_record, then call refreshNav and showRecord. For printing,
 * miGenerate_Click sets the page cursor and bounds, and printCert consumes them one page per
 * PrintPage event. The template name, font sizes and language live in properties that are copied
 * into the other forms.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;



namespace DocumentLayout
{
	/// <summary>
	/// Main window. The template image, the name lists and both cursors are instance state shared
	/// by the menu handlers and the PrintPage handler.
	/// </summary>
	[DesignerGenerated()]
	public class Form1 : Form
	{
		

		//Form overrides dispose to clean up the component list.
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing && components != null)
				{
					components.Dispose();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Runs once on Load. It loads the template to learn its pixel size, resets the record and
		/// print cursors, reads the spreadsheet and draws the first preview, then enables the menu
		/// items that need no loaded data.
		/// </summary>
		private void Form1_Load(object sender, EventArgs e)
		{
			// The template path is the working directory joined with usedCertificateName, which
			// starts with a directory separator. Substring(1) strips that separator for the message.
			string sAppPath = Directory.GetCurrentDirectory();
			string usedCertificateFilePath = sAppPath + usedCertificateName;

			this.PrintDocument1.DefaultPageSettings.Landscape = true;
			if (File.Exists(usedCertificateFilePath))
			{
				// certificateWidth and certificateHeight are set only here, and showRecord
				// multiplies them by the layout fractions to place text. If the file is missing
				// they stay 0 and certificate stays null.
				this.certificate = System.Drawing.Image.FromFile(usedCertificateFilePath);
				this.certificateWidth = this.certificate.Width;
				this.certificateHeight = this.certificate.Height;
			}

			this.numberOfRecords = 0;
			this.m_current_record = 0;
			this.m_print_mode = (int)Form1.PrintMode.All;
			this.m_from_page = 0;
			this.m_to_page = 0;


			// Must run before showRecord, which indexes studentName, schoolName and schoolName2;
			// only readExcelData creates those lists.
			readExcelData();
			this.showRecord();
			this.miOpen.Enabled = true;
			this.miStudentNameForm.Enabled = true;
			this.miCertificateSelect.Enabled = true;

			this.panelMain.Show();
			if (!File.Exists(usedCertificateFilePath))
				Interaction.MsgBox(usedCertificateName.Substring(1, usedCertificateName.Length - 1) + " does not exist!", Constants.vbExclamation, "BELLERO certificate[" + sAppPath + "]");
		}

		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.  
		//Do not modify it using the code editor.
		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.MenuStrip1 = new MenuStrip();
			this.miCertificateSelect = new ToolStripMenuItem();
			this.miOpen = new ToolStripMenuItem();
			this.miGenerate = new ToolStripMenuItem();
			this.miStudentNameForm = new ToolStripMenuItem();
			this.miFirst = new ToolStripMenuItem();
			this.miPrevious = new ToolStripMenuItem();
			this.miNext = new ToolStripMenuItem();
			this.miLast = new ToolStripMenuItem();
			this.ExitToolStripMenuItem = new ToolStripMenuItem();

			this.panelMain = new Panel();
			this.pbCertificate = new PictureBox();

			this.PrintDocument1 = new System.Drawing.Printing.PrintDocument();
			this.pdPrint = new PrintDialog();

			this.MenuStrip1.SuspendLayout();
			this.panelMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pbCertificate).BeginInit();
			this.SuspendLayout();
			//MenuStrip1
			this.MenuStrip1.Items.AddRange(new ToolStripItem[] {
				this.miCertificateSelect,
				this.miOpen,
				this.miGenerate,
				this.miStudentNameForm,
				this.miFirst,
				this.miPrevious,
				this.miNext,
				this.miLast,
				this.ExitToolStripMenuItem});
			this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
			this.MenuStrip1.Name = "MenuStrip1";
			this.MenuStrip1.Size = new System.Drawing.Size(998, 24);
			this.MenuStrip1.TabIndex = 0;
			this.MenuStrip1.Text = "MenuStrip1";
			//miCertificateSelect
			this.miCertificateSelect.Enabled = false;
			this.miCertificateSelect.Name = "miCertificateSelect";
			this.miCertificateSelect.Size = new System.Drawing.Size(175, 20);
			this.miCertificateSelect.Text = "&Certificate Selection 證書選擇";
			this.miCertificateSelect.Click += this.miCertificateSelect_Click;
			//miOpen
			this.miOpen.Enabled = false;
			this.miOpen.Name = "miOpen";
			this.miOpen.Size = new System.Drawing.Size(273, 20);
			this.miOpen.Text = "&Student Name Full  List File 全體學生名單輸入表";
			this.miOpen.Click += this.miOpen_Click;
			//miGenerate
			this.miGenerate.Enabled = false;
			this.miGenerate.Name = "miGenerate";
			this.miGenerate.Size = new System.Drawing.Size(152, 20);
			this.miGenerate.Text = "&Print Certificate 列印證書";
			this.miGenerate.Click += this.miGenerate_Click;
			//miStudentNameForm
			this.miStudentNameForm.Enabled = false;
			this.miStudentNameForm.Name = "miStudentNameForm";
			this.miStudentNameForm.Size = new System.Drawing.Size(304, 20);
			this.miStudentNameForm.Text = "Student Name Individual Form 個別學生姓名輸入表格";
			this.miStudentNameForm.Click += this.miStudentNameForm_Click;
			//miFirst
			this.miFirst.Enabled = false;
			this.miFirst.Name = "miFirst";
			this.miFirst.Size = new System.Drawing.Size(30, 20);
			this.miFirst.Text = "|<";
			this.miFirst.Click += this.miFirst_Click;
			//miPrevious
			this.miPrevious.Enabled = false;
			this.miPrevious.Name = "miPrevious";
			this.miPrevious.Size = new System.Drawing.Size(27, 20);
			this.miPrevious.Text = "<";
			this.miPrevious.Click += this.miPrevious_Click;
			//miNext
			this.miNext.Enabled = false;
			this.miNext.Name = "miNext";
			this.miNext.Size = new System.Drawing.Size(27, 20);
			this.miNext.Text = ">";
			this.miNext.Click += this.miNext_Click;
			//miLast
			this.miLast.Enabled = false;
			this.miLast.Name = "miLast";
			this.miLast.Size = new System.Drawing.Size(30, 20);
			this.miLast.Text = ">|";
			this.miLast.Click += this.miLast_Click;
			//ExitToolStripMenuItem
			this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
			this.ExitToolStripMenuItem.Size = new System.Drawing.Size(71, 20);
			this.ExitToolStripMenuItem.Text = "E&xit 離開";
			this.ExitToolStripMenuItem.Click += this.ExitToolStripMenuItem_Click;
			//panelMain
			this.panelMain.Controls.Add(this.pbCertificate);
			this.panelMain.Dock = DockStyle.Fill;
			this.panelMain.Location = new System.Drawing.Point(0, 24);
			this.panelMain.Name = "panelMain";
			this.panelMain.Size = new System.Drawing.Size(998, 674);
			this.panelMain.TabIndex = 1;
			this.panelMain.Visible = false;
			//pbCertificate
			this.pbCertificate.Dock = DockStyle.Fill;
			this.pbCertificate.Location = new System.Drawing.Point(0, 0);
			this.pbCertificate.Name = "pbCertificate";
			this.pbCertificate.Size = new System.Drawing.Size(998, 674);
			this.pbCertificate.SizeMode = PictureBoxSizeMode.Zoom;
			this.pbCertificate.TabIndex = 3;
			this.pbCertificate.TabStop = false;
			//PrintDocument1
			this.PrintDocument1.PrintPage += this.printCert;
			//pdPrint
			this.pdPrint.AllowCurrentPage = true;
			this.pdPrint.AllowSelection = true;
			this.pdPrint.AllowSomePages = true;
			this.pdPrint.UseEXDialog = true;
			//Form1
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(998, 698);
			this.Controls.Add(this.panelMain);
			this.Controls.Add(this.MenuStrip1);
			this.MainMenuStrip = this.MenuStrip1;
			this.Name = "Form1";
			this.Text = "BELLERO Certificate";
			this.FormClosed += this.Form1_FormClosed;
			this.MenuStrip1.ResumeLayout(false);
			this.MenuStrip1.PerformLayout();
			this.panelMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pbCertificate).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private MenuStrip MenuStrip1;

		public ToolStripMenuItem miFirst;
		public ToolStripMenuItem miGenerate;
		public ToolStripMenuItem miLast;
		public ToolStripMenuItem miNext;
		private ToolStripMenuItem miOpen;
		public ToolStripMenuItem miPrevious;
		private Panel panelMain;
		private PictureBox pbCertificate;
		private PrintDialog pdPrint;
		private System.Drawing.Printing.PrintDocument PrintDocument1;
		private const string connstring = "Provider=Microsoft.Jet.OLEDB.4.0; " + "Data Source=input.xls;" + "Extended Properties=\"Excel 8.0;" + "HDR=YES;\"";
		private const string connstring_x64 = "Provider=" + "Provider=Microsoft.ACE.OLEDB.12.0; " + "Data Source=input.xls;" + "Extended Properties=\"Excel 8.0;" + "HDR=YES;\"";
		private System.Drawing.Image certificate;
		private int certificateHeight;
		private int certificateWidth;
		private System.Data.DataSet DtSet;

		private ArrayList issueDate;
		/// <summary>
		/// Zero-based index of the record that printCert draws on its next page. miGenerate_Click
		/// sets it and printCert advances it after each page.
		/// </summary>
		private int m_current_page;
		/// <summary>
		/// Zero-based index of the record shown in the preview; the navigation handlers change it.
		/// </summary>
		private int m_current_record;
		private int m_total_page;
		private const int nameFontSize = 26;
		private const int normalFontSize = 17;
		/// <summary>
		/// Count of rows that readExcelData kept, which is not the raw row count of the sheet.
		/// </summary>
		private int numberOfRecords;
		private const float printRatio = 1.0f;
		private ArrayList schoolName;
		private ArrayList schoolName2;
		private ArrayList studentName;
		private ArrayList teacherName;
		/// <summary>
		/// Holds a PrintMode value cast to int; printCert reads it to decide pagination.
		/// </summary>
		private int m_print_mode;
		/// <summary>
		/// Together with m_to_page, the inclusive zero-based range of records to print in All and
		/// Range modes.
		/// </summary>
		private int m_from_page;
		private ToolStripMenuItem miCertificateSelect;
		private int m_to_page;
		/// <summary>
		/// Starts with a directory separator so it can be appended straight to the working
		/// directory path.
		/// </summary>
		private string CertificateName = Path.DirectorySeparatorChar + "certificate_screen_Chi-01.jpg";
		/// <summary>
		/// These two sizes are for the on-screen preview, drawn onto the 2362 by 1595 bitmap. The
		/// print_ sizes below are in points on the printed page.
		/// </summary>
		private float fs_studentName = 85.5f;
		private float fs_schoolName = 46.32f;
		private float print_fs_studentName = 44.0f;
		private float print_fs_schoolName = 24.0f;
		private bool loginStatus = false;
		/// <summary>
		/// 0 selects the 標楷體 font and the Chinese layout fractions; 1 selects Calibri and the
		/// English fractions.
		/// </summary>
		private int certificate_lang = 0;
		private ToolStripMenuItem miStudentNameForm;
		private ToolStripMenuItem ExitToolStripMenuItem;

		[DebuggerNonUserCode()]
		public Form1()
		{
			// Load is only raised when the form is first shown, so the controls created by
			// InitializeComponent exist by the time Form1_Load runs.
			Load += Form1_Load;
			InitializeComponent();
		}

		/// <summary>
		/// PrintPage handler. It draws the template over the page, overlays the names of record
		/// m_current_page, then advances the cursor and sets HasMorePages.
		/// </summary>
		private void printCert(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
            string fontFamily = "標楷體";
			// X centres are page-width fractions from Common and Y tops are fixed fractions of
			// page height. For example, on a landscape page with PageBounds height 850, the
			// student name top is 850 × 0.422 = 358.7.
			float STUDENT_NAME_CENTER_X = e.PageBounds.Width * Common.printStudentNameChineseLayout_Left;
			float STUDENT_NAME_CENTER_Y = e.PageBounds.Height * 0.422f;
			float SCHOOL_NAME_CENTER_X = e.PageBounds.Width * Common.printSchoolNameChineseLayout_Left;
			float SCHOOL_NAME_CENTER_Y = e.PageBounds.Height * 0.672f;
			float SCHOOL_NAME_CENTER_X2 = e.PageBounds.Width * Common.printSchoolName2ChineseLayout_Left;
			float SCHOOL_NAME_CENTER_Y2 = e.PageBounds.Height * 0.713f;
            // The English layout swaps the font and the X fractions; the Y fractions equal the
            // Chinese ones.
            if (certificateLang == 1)
            {
              fontFamily = "Calibri";
              STUDENT_NAME_CENTER_X = e.PageBounds.Width * Common.printStudentNameEnglishLayout_Left;
							STUDENT_NAME_CENTER_Y = e.PageBounds.Height * 0.422f;
							SCHOOL_NAME_CENTER_X = e.PageBounds.Width * Common.printSchoolNameEnglishLayout_Left;
							SCHOOL_NAME_CENTER_Y = e.PageBounds.Height * 0.672f;
							SCHOOL_NAME_CENTER_X2 = e.PageBounds.Width * Common.printSchoolName2EnglishLayout_Left;
							SCHOOL_NAME_CENTER_Y2 = e.PageBounds.Height * 0.713f;
            }

			using StringFormat centerFormat = new StringFormat { Alignment = StringAlignment.Center };
			//print background certificate.
			e.Graphics.DrawImage(this.certificate, e.Graphics.VisibleClipBounds);

			//print student name if needed.
			if (studentName.Count > m_current_page)
			{
				// The second school line is used only when its entry is neither null nor empty.
				// Otherwise the first school name is drawn alone at its usual position.
				bool b_print_schoolName2 = false;
				if (schoolName2[m_current_page] != null && (string)schoolName2[m_current_page] != string.Empty)
					b_print_schoolName2 = true;
				if (studentName[m_current_page] != null)
				{
					using Font prt_studentName = new Font(fontFamily, this.printStudentNameFontSize, FontStyle.Bold);
					SizeF tSize = e.Graphics.MeasureString((string)studentName[m_current_page], prt_studentName);
					// The rectangle's left edge is the centre X minus half the measured width, so
					// the text is centred on X. For a 300-wide name at X = 550 the left edge is
					// 400. Y is the top of the text.
					e.Graphics.DrawString((string)studentName[m_current_page], prt_studentName, Brushes.Black, new RectangleF(STUDENT_NAME_CENTER_X - tSize.ToPointF().X / 2, STUDENT_NAME_CENTER_Y, tSize.ToPointF().X, tSize.ToPointF().Y), centerFormat);
				}


                if (b_print_schoolName2)
                {
                    if ((schoolName[m_current_page] != null))
                    {
                        using Font prt_schoolName = new Font(fontFamily, this.printSchoolNameFontSize, FontStyle.Bold);
                        SizeF tSize = e.Graphics.MeasureString((string)schoolName[m_current_page], prt_schoolName);
                        e.Graphics.DrawString((string)schoolName[m_current_page], prt_schoolName, Brushes.Black, new RectangleF(SCHOOL_NAME_CENTER_X - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y, tSize.ToPointF().X, tSize.ToPointF().Y), centerFormat);
                    }


                    if ((schoolName2[m_current_page] != null))
                    {
                        using Font prt_schoolName2 = new Font(fontFamily, this.printSchoolNameFontSize, FontStyle.Bold);
                        SizeF tSize = e.Graphics.MeasureString((string)schoolName2[m_current_page], prt_schoolName2);
                        e.Graphics.DrawString((string)schoolName2[m_current_page], prt_schoolName2, Brushes.Black, new RectangleF(SCHOOL_NAME_CENTER_X2 - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y2, tSize.ToPointF().X, tSize.ToPointF().Y), centerFormat);
                    }
                }
                else
                {
                    if ((schoolName[m_current_page] != null))
                    {
                        using Font prt_schoolName = new Font(fontFamily, this.printSchoolNameFontSize, FontStyle.Bold);
                        SizeF tSize = e.Graphics.MeasureString((string)schoolName[m_current_page], prt_schoolName);
                        e.Graphics.DrawString((string)schoolName[m_current_page], prt_schoolName, Brushes.Black, new RectangleF(SCHOOL_NAME_CENTER_X - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y, tSize.ToPointF().X, tSize.ToPointF().Y), centerFormat);
                    }
                }
            }

			// In All or Range mode the cursor moves on and printing continues while it is still
			// within the bounds. With 3 records (bounds 0 and 2), pages 0, 1 and 2 print; after
			// page 2 the cursor is 3 and HasMorePages turns false.
			if (m_print_mode == (int)Form1.PrintMode.All || m_print_mode == (int)Form1.PrintMode.Range)
			{
				m_current_page += 1;
				if (m_current_page >= m_from_page && m_current_page <= m_to_page)
				{
					e.HasMorePages = true;
				}
				else
				{
					e.HasMorePages = false;
				}
			}
			else
			{
				// Current-page printing produces exactly one page.
				e.HasMorePages = false;
			}
		}

		/// <summary>
		/// Each navigation rereads the spreadsheet, so changes saved to input.xls since the last
		/// read appear and numberOfRecords is current before the index is set.
		/// </summary>
		private void miFirst_Click(object sender, EventArgs e)
		{
			if (!File.Exists("input.xls"))
			{
				Interaction.MsgBox("Excel file does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate");
			}
			else
			{
				this.readExcelData();
				m_current_record = 0;
				this.refreshNav();
				this.showRecord();
			}
		}

		/// <summary>
		/// Rereads the data, asks for a printer and range, then fills the print mode, bounds and
		/// cursor that printCert consumes before starting PrintDocument1.Print.
		/// </summary>
		private void miGenerate_Click(object sender, EventArgs e)
		{
			if (!File.Exists("input.xls"))
			{
				Interaction.MsgBox("Excel file does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate");
			}
			else
			{
				this.readExcelData();
				if (this.pdPrint.ShowDialog() == DialogResult.OK)
				{
					try
					{
						// The dialog's choice picks the mode. All pages and Some pages use the
						// pagination in printCert; any other choice prints only the previewed
						// record.
						var printMode = pdPrint.PrinterSettings.PrintRange;
						if (printMode == System.Drawing.Printing.PrintRange.AllPages)
						{
							m_print_mode = (int)Form1.PrintMode.All;
							m_from_page = 0;
							// All pages covers zero-based records 0 through numberOfRecords - 1,
							// and printing starts at 0.
							m_to_page = numberOfRecords - 1;
							m_total_page = numberOfRecords;
							m_current_page = 0;
							this.pdPrint.PrinterSettings.DefaultPageSettings.Landscape = true;
							this.PrintDocument1.PrinterSettings = this.pdPrint.PrinterSettings;

							this.PrintDocument1.Print();
						}
						else if (printMode == System.Drawing.Printing.PrintRange.SomePages)
						{
							m_print_mode = (int)Form1.PrintMode.Range;
							int tempFromPage = pdPrint.PrinterSettings.FromPage;
							int tempToPage = pdPrint.PrinterSettings.ToPage;
							// The dialog uses 1-based page numbers, which must satisfy 1 ≤ from ≤
							// to ≤ numberOfRecords. For example, pages 2 to 3 become zero-based
							// bounds 1 and 2, and the cursor starts at 1.
							if ((tempFromPage >= 1 && tempFromPage <= tempToPage) && tempToPage <= numberOfRecords)
							{
								m_from_page = tempFromPage - 1;
								m_to_page = tempToPage - 1;
								m_current_page = m_from_page;
								this.pdPrint.PrinterSettings.DefaultPageSettings.Landscape = true;
								this.PrintDocument1.PrinterSettings = this.pdPrint.PrinterSettings;
								this.PrintDocument1.Print();
							}
							else
							{
								Interaction.MsgBox("Out of range!", MsgBoxStyle.OkOnly, "BELLERO certficate");
							}

						}
						else if (m_current_record >= 0)
						{
							// Reached for Selection and Current page. The cursor is set to the
							// previewed record, and printCert stops after that single page.
							m_print_mode = (int)Form1.PrintMode.CurrentPage;
							m_current_page = m_current_record;
							this.pdPrint.PrinterSettings.DefaultPageSettings.Landscape = true;
							this.PrintDocument1.PrinterSettings = this.pdPrint.PrinterSettings;
							this.PrintDocument1.Print();
						}
					}
					catch (Exception ex)
					{
						// Failures from the printer settings or Print are shown in a message
						// instead of being thrown out of the handler.
						Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, "Main");
					}
				}
			}

		}

		private void miLast_Click(object sender, EventArgs e)
		{
			if (!File.Exists("input.xls"))
			{
				Interaction.MsgBox("Excel file does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate");
			}
			else
			{
				this.readExcelData();
				// Jumps to the last kept record. With no kept rows this gives -1.
				m_current_record = numberOfRecords - 1;
				if (m_current_record > numberOfRecords - 1)
				{
					m_current_record = numberOfRecords - 1;
				}


				this.refreshNav();
				this.showRecord();
			}
		}

		private void miNext_Click(object sender, EventArgs e)
		{
			if (!File.Exists("input.xls"))
			{
				Interaction.MsgBox("Excel file does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate");
			}
			else
			{
				this.readExcelData();
				// Moves forward one record, but never past the last kept record.
				m_current_record = m_current_record + 1;
				if (m_current_record > numberOfRecords - 1)
				{
					m_current_record = numberOfRecords - 1;
				}
				this.refreshNav();
				this.showRecord();
			}
		}

		/// <summary>
		/// Opens input.xls in the application associated with it by the shell, then reloads the
		/// data and turns on printing. The data read here is the file as saved at that moment.
		/// </summary>
		private void miOpen_Click(object sender, EventArgs e)
		{
			string strFileName = "input.xls";
			// FileSystem.Dir returns an empty string when no file matches the name.
			if (FileSystem.Dir(strFileName, FileAttribute.Normal) == "")
			{
				Interaction.MsgBox("Excel file does not exist", MsgBoxStyle.OkOnly, "Main");
			}
			else
			{
                System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo()
                {
                    UseShellExecute = true,
                    FileName = "input.xls"
                };
                System.Diagnostics.Process.Start(psi);
            }
			// Runs whether or not the file was found; any failure while reading is reported by
			// readExcelData's own catch.
			this.miGenerate.Enabled = true;
			readExcelData();
			this.refreshNav();

		}

		/// <summary>
		/// Moves back one record without checking for input.xls first; refreshNav disables this
		/// item while record 0 is shown.
		/// </summary>
		private void miPrevious_Click(object sender, EventArgs e)
		{
			this.readExcelData();
			m_current_record = m_current_record - 1;
			if (m_current_record > numberOfRecords - 1)
			{
				m_current_record = numberOfRecords - 1;
			}

			this.refreshNav();
			this.showRecord();
		}

		/// <summary>
		/// Loads Sheet1 of input.xls through the ACE OLE DB provider. It then rebuilds the name
		/// lists and sets numberOfRecords to the number of rows kept.
		/// </summary>
		public void readExcelData()
		{
			try
			{
				// HDR=YES makes the first sheet row column headers, so data starts at the second
				// row. Columns are read by position: 0 is the student name, 1 the school name and
				// 2 the second school line.
				using var connection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.ACE.OLEDB.12.0; " + "Data Source=input.xls;" + "Extended Properties=\"Excel 8.0;" + "HDR=YES;\"");
				using var adapter = new System.Data.OleDb.OleDbDataAdapter("select * from [Sheet1$]", connection);

				System.Data.DataSet dataSet = new System.Data.DataSet();
				adapter.Fill(dataSet);
				numberOfRecords = dataSet.Tables[0].Rows.Count;
				int count = 0;
				studentName = new ArrayList();
				teacherName = new ArrayList();
				schoolName = new ArrayList();
				schoolName2 = new ArrayList();
				issueDate = new ArrayList();
				for (int i = 0; i < numberOfRecords; i++)
				{
					// A row is kept when any of its first three cells has a value. Kept rows are
					// appended in order, so list indices count kept rows only and empty rows leave
					// no gaps.
					if (dataSet.Tables[0].Rows[i][0] != DBNull.Value || dataSet.Tables[0].Rows[i][1] != DBNull.Value || dataSet.Tables[0].Rows[i][2] != DBNull.Value)
					{
						string rowStudentName = dataSet.Tables[0].Rows[i][0].ToString().Trim();
						// Widths are in millimetres at the given point size. A name measuring 210
						// mm or more is cut by getSubString; shorter names are stored trimmed but
						// otherwise unchanged.
						if (getWidth(rowStudentName, 28.5f) >= 210f)
						{
							studentName.Add(getSubString(rowStudentName, 28.5f));
						}
						else
						{
							studentName.Add(rowStudentName);
						}

						string rowSchoolName = dataSet.Tables[0].Rows[i][1].ToString().Trim();
						if (getWidth(rowSchoolName, 18.5f) >= 210f)
						{
							schoolName.Add(getSubString(rowSchoolName, 18.5f));
						}
						else
						{
							schoolName.Add(rowSchoolName);
						}

						string rowSchoolName2 = dataSet.Tables[0].Rows[i][2].ToString().Trim();
						if (getWidth(rowSchoolName2, 18.5f) >= 210f)
						{
							schoolName2.Add(getSubString(rowSchoolName2, 18.5f));
						}
						else
						{
							schoolName2.Add(rowSchoolName2);
						}
						count += 1;
					}
				}
				// Replaces the raw row count set before the loop, so navigation and printing
				// bounds match the list lengths.
				numberOfRecords = count;

				dataSet.Dispose();
			}
			catch (Exception ex)
			{
				// The whole exception text is shown. The fields keep whatever state they reached
				// before the failure.
				Interaction.MsgBox(ex.ToString(), MsgBoxStyle.OkOnly, "Main");
			}
		}

		/// <summary>
		/// Enables or disables the navigation items based on numberOfRecords and m_current_record.
		/// </summary>
		public void refreshNav()
		{
			//just refresh the browse button: enabled/disabled
			this.miFirst.Enabled = true;
			this.miPrevious.Enabled = true;
			this.miNext.Enabled = true;
			this.miLast.Enabled = true;
			// With zero or one record there is nowhere to move, so all four items are disabled.
			// Otherwise First and Previous are disabled at record 0, and Next and Last at the last
			// record.
			if (numberOfRecords == 0 || numberOfRecords == 1)
			{
				this.miFirst.Enabled = false;
				this.miPrevious.Enabled = false;
				this.miNext.Enabled = false;
				this.miLast.Enabled = false;
			}
			else
			{
				if (m_current_record == 0)
				{
					this.miFirst.Enabled = false;
					this.miPrevious.Enabled = false;
				}
				else if (m_current_record == numberOfRecords - 1)
				{
					this.miLast.Enabled = false;
					this.miNext.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Builds a new preview bitmap from the template file and draws the names of record
		/// m_current_record on it with the display font sizes, then puts the bitmap in the picture
		/// box.
		/// </summary>
		private void showRecord()
		{
			string sAppPath = Directory.GetCurrentDirectory();
			string usedCertificateFilePath = sAppPath + usedCertificateName;
			if (!File.Exists(usedCertificateFilePath))
			{
				Interaction.MsgBox(usedCertificateName.Substring(1, usedCertificateName.Length - 1) + " does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate[" + sAppPath + "]");
			}
			else
			{
				// The template is always scaled into a fixed 2362 by 1595 bitmap, whatever its own
				// pixel size.
				System.Drawing.Size nsize = new System.Drawing.Size(2362, 1595);
				using var img = System.Drawing.Image.FromFile(usedCertificateFilePath);
				var newImage = new System.Drawing.Bitmap(img, nsize);
				using var g = System.Drawing.Graphics.FromImage(newImage);

				string fontFamily = "標楷體";
				// Positions are the template's pixel size, taken at Load, multiplied by Common's
				// display layout fractions for the chosen language; Y is the top of the text.
				float STUDENT_NAME_CENTER_X = certificateWidth * Common.displayStudentNameChineseLayout_Left;
				float STUDENT_NAME_CENTER_Y = certificateHeight * Common.displayStudentNameChineseLayout_Top;
				float SCHOOL_NAME_CENTER_X = certificateWidth * Common.displaySchoolNameChineseLayout_Left;
				float SCHOOL_NAME_CENTER_Y = certificateHeight * Common.displaySchoolNameChineseLayout_Top;
				float SCHOOL_NAME_CENTER_X2 = certificateWidth * Common.displaySchoolName2ChineseLayout_Left;
				float SCHOOL_NAME_CENTER_Y2 = certificateHeight * Common.displaySchoolName2ChineseLayout_Top;
                if (certificateLang == 1)
                {
                  fontFamily = "Calibri";
                  STUDENT_NAME_CENTER_X = certificateWidth * Common.displayStudentNameEnglishLayout_Left;
									STUDENT_NAME_CENTER_Y = certificateHeight * Common.displayStudentNameEnglishLayout_Top;
									SCHOOL_NAME_CENTER_X = certificateWidth * Common.displaySchoolNameEnglishLayout_Left;
									SCHOOL_NAME_CENTER_Y = certificateHeight * Common.displaySchoolNameEnglishLayout_Top;
									SCHOOL_NAME_CENTER_X2 = certificateWidth * Common.displaySchoolName2EnglishLayout_Left;
									SCHOOL_NAME_CENTER_Y2 = certificateHeight * Common.displaySchoolName2EnglishLayout_Top;
                
                }

				if (numberOfRecords > m_current_record - 1 & numberOfRecords > 0)
				{
					using System.Drawing.Graphics gform = this.CreateGraphics();
					bool b_print_schoolname2 = false;

					if (schoolName2[m_current_record] != null && (string)schoolName2[m_current_record] != string.Empty)
						b_print_schoolname2 = true;

					if (studentName[m_current_record] != null)
					{
						using Font studentNameFont = new Font(fontFamily, this.usedStudentNameFontSize, FontStyle.Bold);
						// Text is measured with the form's graphics and drawn on the bitmap, with
						// X shifted left by half the measured width so the text is centred on the
						// layout point.
						System.Drawing.SizeF tSize = gform.MeasureString((string)studentName[m_current_record], studentNameFont);
						g.DrawString((string)studentName[m_current_record], studentNameFont, Brushes.Black, STUDENT_NAME_CENTER_X - tSize.ToPointF().X / 2, STUDENT_NAME_CENTER_Y);
					}

					if (b_print_schoolname2)
					{

                        if (schoolName[m_current_record] != null)
                        {
                            using Font schoolNameFont = new Font(fontFamily, this.usedSchoolNameFontSize, FontStyle.Bold);
                            System.Drawing.SizeF tSize = gform.MeasureString((string)schoolName[m_current_record], schoolNameFont);
                            g.DrawString((string)schoolName[m_current_record], schoolNameFont, Brushes.Black, SCHOOL_NAME_CENTER_X - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y);
                        }
                        if (schoolName2[m_current_record] != null)
                        {
                            using Font schoolNameFont = new Font(fontFamily, this.usedSchoolNameFontSize, FontStyle.Bold);
                            System.Drawing.SizeF tSize = gform.MeasureString((string)schoolName2[m_current_record], schoolNameFont);
                            g.DrawString((string)schoolName2[m_current_record], schoolNameFont, Brushes.Black, SCHOOL_NAME_CENTER_X2 - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y2);
                        }
                    }
					else
					{
						if ((schoolName[m_current_record] != null))
						{
							using Font schoolNameFont = new Font(fontFamily, this.usedSchoolNameFontSize, FontStyle.Bold);
							System.Drawing.SizeF tSize = gform.MeasureString((string)schoolName[m_current_record], schoolNameFont);
							g.DrawString((string)schoolName[m_current_record], schoolNameFont, Brushes.Black, SCHOOL_NAME_CENTER_X - tSize.ToPointF().X / 2, SCHOOL_NAME_CENTER_Y);
						}
					}
				}
				// The preview shows a freshly built bitmap each time; the template file is loaded
				// again on every call, and the bitmap shown before is released.
				System.Drawing.Image oldImage = pbCertificate.Image;
				pbCertificate.Image = newImage;
				oldImage?.Dispose();
			}
		}

		/// <summary>
		/// Opens a SingleStudentForm carrying copies of the current template name, font sizes and
		/// language. It also reloads the data, enables printing and disables this item.
		/// </summary>
		private void miStudentNameForm_Click(object sender, EventArgs e)
		{
			SingleStudentForm studentForm = new SingleStudentForm();
			studentForm.usedCertificateName = this.usedCertificateName;

			studentForm.usedStudentNameFontSize = this.usedStudentNameFontSize;
			studentForm.usedSchoolNameFontSize = this.usedSchoolNameFontSize;
			studentForm.printStudentNameFontSize = this.printStudentNameFontSize;
			studentForm.printSchoolNameFontSize = this.printSchoolNameFontSize;
			studentForm.certificateLang = this.certificateLang;

			this.miGenerate.Enabled = true;
			readExcelData();
			this.refreshNav();
			this.miStudentNameForm.Enabled = false;
			studentForm.Show();
		}

		/// <summary>
		/// Hides this window and shows CertificateSelect with copies of the current template, font
		/// sizes and language, and with currentLoginStatus set to true.
		/// </summary>
		private void miCertificateSelect_Click(object sender, EventArgs e)
		{
			CertificateSelect certSelect = new CertificateSelect();
			// Hiding the form does not raise FormClosed, so the application keeps running while
			// CertificateSelect is open.
			this.Hide();
			certSelect.selectedCertificateName = this.usedCertificateName;

			certSelect.selectedStudentNameFontSize = this.usedStudentNameFontSize;
			certSelect.selectedSchoolNameFontSize = this.usedSchoolNameFontSize;
			certSelect.printStudentNameFontSize = this.printStudentNameFontSize;
			certSelect.printSchoolNameFontSize = this.printSchoolNameFontSize;
			certSelect.certificateLang = this.certificateLang;
			certSelect.currentLoginStatus = true;
			certSelect.Show();
		}

		/// <summary>
		/// Closing this form ends the whole application, including any other forms that are still
		/// open.
		/// </summary>
		private void Form1_FormClosed(object sender, FormClosedEventArgs e)
		{
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Print modes, stored in m_print_mode as int. printCert keeps paginating only for All and
		/// Range.
		/// </summary>
		private enum PrintMode
		{
			All = 0,
			Selection = 1,
			CurrentPage = 2,
			Range = 3
		}

		/// <summary>
		/// Template file name including its leading directory separator. Form1_Load and showRecord
		/// append it to the working directory.
		/// </summary>
		public string usedCertificateName
		{
			get
			{
				return this.CertificateName;
			}
			set
			{
				this.CertificateName = value;
			}
		}

		/// <summary>
		/// Display font size for the student name on the preview bitmap; it is also handed to the
		/// other forms.
		/// </summary>
		public float usedStudentNameFontSize
		{
			get
			{
				return this.fs_studentName;
			}
			set
			{
				this.fs_studentName = value;
			}
		}

		public float usedSchoolNameFontSize
		{
			get
			{
				return this.fs_schoolName;
			}
			set
			{
				this.fs_schoolName = value;
			}
		}

		public bool currentLoginStatus
		{
			get
			{
				return this.loginStatus;
			}
			set
			{
				this.loginStatus = value;
			}
		}

		/// <summary>
		/// Printed font size, in points, for the student name.
		/// </summary>
		public float printStudentNameFontSize
		{
			get
			{
				return this.print_fs_studentName;
			}
			set
			{
				this.print_fs_studentName = value;
			}
		}

		public float printSchoolNameFontSize
		{
			get
			{
				return this.print_fs_schoolName;
			}
			set
			{
				this.print_fs_schoolName = value;
			}
		}

		/// <summary>
		/// Language switch read by printCert, showRecord and getWidth: 1 means Calibri and the
		/// English layout, and any other value keeps 標楷體 and the Chinese layout.
		/// </summary>
		public int certificateLang
		{
			get
			{
				return this.certificate_lang;
			}
			set
			{
				this.certificate_lang = value;
			}
		}

		/// <summary>
		/// Returns a prefix of tString. Characters are added while the running Encoding.Default
		/// byte count is still below n, so the total can exceed n by one character. For example,
		/// with n = 3 and 2-byte characters, two characters totalling 4 bytes are returned.
		/// </summary>
		private string getSeparateSubString(string tString, int n)
		{
			string tempString = string.Empty;
			int len = 0;
			for (int i = 0; i < tString.Length; i++)
			{
				string subChar = tString.Substring(i, 1);
				int byteNum = Encoding.Default.GetByteCount(subChar);
				if (len < n)
				{
					len = len + byteNum;
					tempString = tempString + subChar;
				}
				else
				{
					break;
				}
			}
			return tempString;
		}

		/// <summary>
		/// Returns the longest prefix whose per-character widths, measured one by one with
		/// getWidth, add up to less than 295 mm. With 10 mm characters, 29 characters (290 mm) are
		/// kept and the 30th is dropped.
		/// </summary>
		private string getSubString(string tString, float fontSize)
		{
			string tempString = string.Empty;
			float width = 0.0f;
			for (int i = 0; i < tString.Length; i++)
			{
				string subChar = tString.Substring(i, 1);
				float charWidth = getWidth(subChar, fontSize);
				if (width + charWidth < 295f)
				{
					width = width + charWidth;
					tempString = tempString + subChar;
				}
				else
				{
					break;
				}
			}
			return tempString;
		}

		/// <summary>
		/// Total Encoding.Default byte count of tString, summed one character at a time.
		/// </summary>
		private int getLength(string tString)
		{
			int len = 0;
			for (int i = 0; i < tString.Length; i++)
			{
				string subChar = tString.Substring(i, 1);
				int byteNum = Encoding.Default.GetByteCount(subChar);
				len = len + byteNum;
			}
			return len;
		}

		/// <summary>
		/// Measures tString in bold at fontSize points in the font for the current language. The
		/// result is returned in millimetres, because the page unit is set to Millimeter, and
		/// trailing spaces are included in the measurement.
		/// </summary>
		private float getWidth(string tString, float fontSize)
		{
			using (System.Drawing.Graphics g = this.CreateGraphics())
			{
				g.PageUnit = System.Drawing.GraphicsUnit.Millimeter;

	            string fontFamily = "標楷體";
	            if (certificateLang == 0)
	              fontFamily = "標楷體";

	            if (certificateLang == 1)
	              fontFamily = "Calibri";

	          using Font measureFont = new Font(fontFamily, fontSize, FontStyle.Bold, GraphicsUnit.Point);
	          using StringFormat measureFormat = new StringFormat(StringFormatFlags.MeasureTrailingSpaces);
	          System.Drawing.SizeF tSize = g.MeasureString(tString, measureFont, new System.Drawing.PointF(0, 0), measureFormat);
				return tSize.Width;
			}
		}
	}
}
