/*
 * Shows one student's certificate on screen and prints it. On load it turns the configured path
 * into a file name, loads that image and builds a preview bitmap with the student name and one or
 * two school names centred over it. The print menu item is enabled only after this succeeds.
 * Printing sends one landscape page to the printer picked in the print dialog, where the PrintPage
 * handler draws the image and the same texts at fixed fractions of the page size. Preview and
 * print each have their own pair of font sizes.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace BELLERO
{
	public partial class SingleStudentPrintForm : Form
	{
		/// <summary>
		/// Null or empty skips the name in both preview and print.
		/// </summary>
		public string studentName
		{
			get;
			set;
		}

		public string teacherName
		{
			get;
			set;
		}

		public string schoolName
		{
			get;
			set;
		}

		/// <summary>
		/// A non-empty value switches both preview and print to the two-line school layout:
		/// schoolName sits on the upper line and this value on the lower one.
		/// </summary>
		public string schoolName2
		{
			get;
			set;
		}

		public string issueDate
		{
			get;
			set;
		}

		/// <summary>
		/// The first character is always dropped before use, so the default
		/// "\certificate_screen_Chi-01.jpg" becomes a path relative to the current directory. An
		/// empty value makes Substring(1, -1) throw.
		/// </summary>
		public string usedCertificateName
		{
		    get
		    {
		        return this.CertificateName;
		    }
		    set
		    {
		        CertificateName = value;
		    }
		}

		/// <summary>
		/// Point size used on the preview bitmap; printing uses printStudentNameFontSize instead.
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

		/// <summary>
		/// Read only by printCert, together with printSchoolNameFontSize.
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
		/// A value of 1 selects Calibri; any other value keeps the default face. In the preview, 1
		/// also raises the name line from 0.42 to 0.415 of the image height.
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
		/// Strings start empty, so an unset property counts as absent in the null-or-empty checks.
		/// </summary>
		public SingleStudentPrintForm()
		{
			this.studentName = string.Empty;
			this.teacherName = string.Empty;
			this.schoolName = string.Empty;
			this.schoolName2 = string.Empty;
			this.issueDate = string.Empty;
			this.m_total_page = 0;
			this.InitializeComponent();
		}

		/// <summary>
		/// Each text is measured, then drawn in a rectangle starting half its width left of the
		/// centre line. For a page 1100 wide the centre is 533.5, so a name measured 200 wide
		/// starts at 433.5.
		/// </summary>
		private void printCert(object sender, PrintPageEventArgs e)
		{
			string fontName = "標楷體";
			float positionX = e.PageBounds.Width * 0.485f;
			float positionY = e.PageBounds.Height * 0.422f;
			float positionX_school = e.PageBounds.Width * 0.485f;
			float positionY_school = e.PageBounds.Height * 0.672f;
			float positionX_school_2 = e.PageBounds.Width * 0.485f;
			float positionY_school_2 = e.PageBounds.Height * 0.713f;
			// Here the language only changes the font face; the positions match the defaults.
			if (this.certificateLang == 1)
			{
				fontName = "Calibri";
				positionX = e.PageBounds.Width * 0.485f;
				positionY = e.PageBounds.Height * 0.422f;
				positionX_school = e.PageBounds.Width * 0.485f;
				positionY_school = e.PageBounds.Height * 0.672f;
				positionX_school_2 = e.PageBounds.Width * 0.485f;
				positionY_school_2 = e.PageBounds.Height * 0.713f;
			}
			using StringFormat centerFormat = new StringFormat { Alignment = StringAlignment.Center };
			// The image fills the visible clip area, while the texts use fractions of PageBounds.
			e.Graphics.DrawImage(this.certificate, e.Graphics.VisibleClipBounds);

			// twoSchool is true only when schoolName2 is non-empty.
			bool twoSchool = false;
			bool hasSchoolName2 = this.schoolName2 != null;
			if (this.schoolName2 != null)
			{
				hasSchoolName2 = (this.schoolName2 != string.Empty);
			}
			if (hasSchoolName2)
			{
				twoSchool = true;
			}
			bool hasStudentName = this.studentName != null;
			if (this.studentName != null)
			{
				hasStudentName = (this.studentName != string.Empty);
			}
			if (hasStudentName)
			{
				using Font StudentFont = new Font(fontName, this.printStudentNameFontSize, FontStyle.Bold);
				SizeF studentNameSize = e.Graphics.MeasureString(this.studentName, StudentFont);
				e.Graphics.DrawString(this.studentName, StudentFont, Brushes.Black, new RectangleF(positionX - studentNameSize.Width / 2f, positionY, studentNameSize.Width, studentNameSize.Height), centerFormat);
			}
			// In both layouts schoolName is drawn at 0.672 of the height; only the two-school
			// layout adds schoolName2 at 0.713.
			if (twoSchool)
			{
				bool hasSchoolName = this.schoolName != null;
				if (this.schoolName != null)
				{
					hasSchoolName = (this.schoolName != string.Empty);
				}
				if (hasSchoolName)
				{
					using Font schoolFont = new Font(fontName, this.printSchoolNameFontSize, FontStyle.Bold);
					SizeF schoolNameSize = e.Graphics.MeasureString(this.schoolName, schoolFont);
					e.Graphics.DrawString(this.schoolName, schoolFont, Brushes.Black, new RectangleF(positionX_school - schoolNameSize.Width / 2f, positionY_school, schoolNameSize.Width, schoolNameSize.Height), centerFormat);
				}
				bool hasSecondSchoolName = this.schoolName2 != null;
				if (this.schoolName2 != null)
				{
					hasSecondSchoolName = (this.schoolName2 != string.Empty);
				}
				if (hasSecondSchoolName)
				{
					using Font schoolFont2 = new Font(fontName, this.printSchoolNameFontSize, FontStyle.Bold);
					SizeF schoolName2Size = e.Graphics.MeasureString(this.schoolName2, schoolFont2);
					e.Graphics.DrawString(this.schoolName2, schoolFont2, Brushes.Black, new RectangleF(positionX_school_2 - schoolName2Size.Width / 2f, positionY_school_2, schoolName2Size.Width, schoolName2Size.Height), centerFormat);
					return;
				}
			}
			else
			{
				bool hasSchoolName = this.schoolName != null;
				if (this.schoolName != null)
				{
					hasSchoolName = (this.schoolName != string.Empty);
				}
				if (hasSchoolName)
				{
					using Font schoolFont = new Font(fontName, this.printSchoolNameFontSize, FontStyle.Bold);
					SizeF schoolNameSize = e.Graphics.MeasureString(this.schoolName, schoolFont);
					e.Graphics.DrawString(this.schoolName, schoolFont, Brushes.Black, new RectangleF(positionX_school - schoolNameSize.Width / 2f, positionY_school, schoolNameSize.Width, schoolNameSize.Height), centerFormat);
				}
			}
		}

		/// <summary>
		/// Reloads the template from disk and scales it to a fixed 2362×1595 bitmap for display.
		/// Positions come from certificateWidth/certificateHeight, which Load records, so it must
		/// run after Load has set them. For a 2362×1595 image, the name's centre lands at x 1145.57
		/// and y 669.9.
		/// </summary>
		private void showRecord()
		{
			string imageName = this.usedCertificateName.Substring(1, this.usedCertificateName.Length - 1);
			if (!File.Exists(imageName))
			{
				Interaction.MsgBox(imageName + " does not exist!", MsgBoxStyle.OkOnly, "BELLERO certficate");
				return;
			}
			// Fixed preview size; the PictureBox zooms it to fit the panel.
			Size NewSize = new Size(2362, 1595);
			using Image templateImage = Image.FromFile(imageName);
			// Not disposed here because pbCertificate keeps showing it after this method returns.
			Bitmap previewBitmap = new Bitmap(templateImage, NewSize);
			using Graphics previewGraphics = Graphics.FromImage(previewBitmap);

			string fontName = "標楷體";
			float positionX = this.certificateWidth * 0.485f;
			float positionY = this.certificateHeight * 0.42f;
			float positionX_school = this.certificateWidth * 0.485f;
			float positionY_school = this.certificateHeight * 0.665f;
			float positionX_school_2 = this.certificateWidth * 0.485f;
			float positionY_school_2 = this.certificateHeight * 0.715f;
			if (this.certificateLang == 1)
			{
				fontName = "Calibri";
				positionX = this.certificateWidth * 0.485f;
				positionY = this.certificateHeight * 0.415f;
				positionX_school = this.certificateWidth * 0.485f;
				positionY_school = this.certificateHeight * 0.665f;
				positionX_school_2 = this.certificateWidth * 0.485f;
				positionY_school_2 = this.certificateHeight * 0.715f;
			}
			bool twoSchool = false;
			bool hasSchoolName2 = this.schoolName2 != null;
			if (this.schoolName2 != null)
			{
				hasSchoolName2 = (this.schoolName2 != string.Empty);
			}
			if (hasSchoolName2)
			{
				twoSchool = true;
			}
			using Graphics screenGraphics = this.CreateGraphics();

			bool hasStudentName = this.studentName != null;
			if (this.studentName != null)
			{
				hasStudentName = (this.studentName != string.Empty);
			}
			if (hasStudentName)
			{
				using Font f_student = new Font(fontName, this.usedStudentNameFontSize, FontStyle.Bold);
				SizeF studentNameSize = screenGraphics.MeasureString(this.studentName, f_student);
				previewGraphics.DrawString(this.studentName, f_student, Brushes.Black, positionX - studentNameSize.Width / 2f, positionY);
			}
			if (twoSchool)
			{
				bool hasSchoolName = this.schoolName != null;
				if (this.schoolName != null)
				{
					hasSchoolName = (this.schoolName != string.Empty);
				}
				if (hasSchoolName)
				{
					using Font f_school = new Font(fontName, this.usedSchoolNameFontSize, FontStyle.Bold);
					SizeF schoolNameSize = screenGraphics.MeasureString(this.schoolName, f_school);
					previewGraphics.DrawString(this.schoolName, f_school, Brushes.Black, positionX_school - schoolNameSize.Width / 2f, positionY_school);
				}
				using Font f_school2 = new Font(fontName, this.usedSchoolNameFontSize, FontStyle.Bold);
				SizeF schoolName2Size = screenGraphics.MeasureString(this.schoolName2, f_school2);
				previewGraphics.DrawString(this.schoolName2, f_school2, Brushes.Black, positionX_school_2 - schoolName2Size.Width / 2f, positionY_school_2);
			}
			else
			{
				bool hasSchoolName = this.schoolName != null;
				if (this.schoolName != null)
				{
					hasSchoolName = (this.schoolName != string.Empty);
				}
				if (hasSchoolName)
				{
					using Font f_school = new Font(fontName, this.usedSchoolNameFontSize, FontStyle.Bold);
					SizeF schoolNameSize = screenGraphics.MeasureString(this.schoolName, f_school);
					previewGraphics.DrawString(this.schoolName, f_school, Brushes.Black, positionX_school - schoolNameSize.Width / 2f, positionY_school);
				}
			}
			this.pbCertificate.Image = previewBitmap;
		}

		/// <summary>
		/// Reachable only after Load succeeded, so certificate is set. printCert never sets
		/// HasMorePages, so Print produces exactly one page.
		/// </summary>
		private void miGenerate_Click(object sender, EventArgs e)
		{
			if (this.pdPrint.ShowDialog() == DialogResult.OK)
			{
				try
				{
					this.m_total_page = 1;
					// Landscape is set on the dialog's settings before they are copied to the
					// document.
					this.pdPrint.PrinterSettings.DefaultPageSettings.Landscape = true;
					this.PrintDocument1.PrinterSettings = this.pdPrint.PrinterSettings;
					this.PrintDocument1.Print();
				}
				catch (Exception ex)
				{
					// Any exception from printing, such as an unusable printer, ends up here and
					// is shown as a message box instead of reaching the caller.
					Interaction.MsgBox(ex.Message, MsgBoxStyle.OkOnly, null);
				}
			}
		}

		/// <summary>
		/// usedCertificateName must be set before the form is shown, because it is read only here
		/// and in showRecord. If the file is missing, the menu item stays disabled and the panel
		/// stays hidden.
		/// </summary>
		private void SingleStudentPrintForm_Load(object sender, EventArgs e)
		{
			string imageName = this.usedCertificateName.Substring(1, this.usedCertificateName.Length - 1);
			if (File.Exists(imageName))
			{
				this.PrintDocument1.DefaultPageSettings.Landscape = true;
				// Kept for printing; Image.FromFile keeps the file open while this image lives.
				this.certificate = Image.FromFile(imageName);
				this.certificateWidth = this.certificate.Width;
				this.certificateHeight = this.certificate.Height;
				this.showRecord();
				this.miGenerate.Enabled = true;
				this.panelMain.Dock = DockStyle.Fill;
				this.panelMain.Show();
				return;
			}
			Interaction.MsgBox(imageName + " does not exist!", MsgBoxStyle.Exclamation, "BELLERO certificate");
		}


		private Image certificate;

		/// <summary>
		/// Pixel size of the loaded template, the basis for the preview text positions.
		/// </summary>
		private int certificateHeight;

		private int certificateWidth;

		private string CertificateName = "\\certificate_screen_Chi-01.jpg";

		/// <summary>
		/// Preview sizes are larger than print sizes because they apply to a 2362-pixel-wide bitmap
		/// rather than to the printed page.
		/// </summary>
		private float fs_studentName = 92.5f;

		private float fs_schoolName = 46.32f;

		private float print_fs_studentName = 46f;

		private float print_fs_schoolName = 24f;

		private int certificate_lang = 0;

		private int m_total_page;

	}
}
