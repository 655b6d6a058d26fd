/*
 * A small dialog that chooses between the Chinese and English certificate templates and then opens
 * a new Form1 set up for that choice. Values are set on it through its properties before it is
 * shown. On load, selectedCertificateName decides which radio button starts checked. On OK, the
 * choice and the stored font sizes and login status are copied onto the new Form1, this dialog is
 * hidden and the new window is shown. Closing this dialog by any means exits the application.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;

namespace DocumentLayout
{
	[DesignerGenerated()]
	public class CertificateSelect : Form
	{
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private RadioButton rbChinese;
		private RadioButton rbEnglish;
		private Button btnOK;
		// Names start with a directory separator, like Form1's default, because Form1 joins them
		// to the working directory.
		private readonly string ChineseCertificateName = Path.DirectorySeparatorChar + "certificate_screen_Chi-01.jpg";
		private readonly string EnglishCertificateName = Path.DirectorySeparatorChar + "certificate_screen_Eng-01.jpg";
		/// <summary>
		/// Backs selectedCertificateName and is only compared on load; it does not decide what OK
		/// sends, because the radio buttons do.
		/// </summary>
		private string CertificateName;
		private float fs_studentName;
		private float fs_schoolName;
		private float print_fs_studentName;
		private float print_fs_schoolName;
		private bool loginStatus;
		private int certificate_lang;

		[DebuggerNonUserCode()]
		public CertificateSelect()
		{
			Load += CertificateSelect_Load;
			InitializeComponent();
		}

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

		[DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.rbChinese = new RadioButton();
			this.rbEnglish = new RadioButton();
			this.btnOK = new Button();
			this.SuspendLayout();
			//rbChinese
			this.rbChinese.AutoSize = true;
			this.rbChinese.Location = new System.Drawing.Point(20, 20);
			this.rbChinese.Name = "rbChinese";
			this.rbChinese.Size = new System.Drawing.Size(200, 17);
			this.rbChinese.TabIndex = 0;
			this.rbChinese.Text = "Chinese Certificate 中文證書";
			//rbEnglish
			this.rbEnglish.AutoSize = true;
			this.rbEnglish.Location = new System.Drawing.Point(20, 50);
			this.rbEnglish.Name = "rbEnglish";
			this.rbEnglish.Size = new System.Drawing.Size(200, 17);
			this.rbEnglish.TabIndex = 1;
			this.rbEnglish.Text = "English Certificate 英文證書";
			//btnOK
			this.btnOK.Location = new System.Drawing.Point(20, 85);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(100, 25);
			this.btnOK.TabIndex = 2;
			this.btnOK.Text = "OK 確定";
			this.btnOK.Click += this.btnOK_Click;
			//CertificateSelect
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 125);
			this.Controls.Add(this.rbChinese);
			this.Controls.Add(this.rbEnglish);
			this.Controls.Add(this.btnOK);
			this.Name = "CertificateSelect";
			this.Text = "Certificate Selection 證書選擇";
			this.FormClosed += this.CertificateSelect_FormClosed;
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void CertificateSelect_Load(object sender, EventArgs e)
		{
			// This is an exact string comparison, so null (never set) or any name other than
			// EnglishCertificateName leaves English unchecked and Chinese checked, as the
			// selection test expects from a fresh main window.
			this.rbEnglish.Checked = this.selectedCertificateName == this.EnglishCertificateName;
			this.rbChinese.Checked = !this.rbEnglish.Checked;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			// certificateLang 0 is the Chinese layout (標楷體) and 1 the English one (Calibri).
			Form1 mainForm = new Form1();
			// After Load exactly one button is checked, so the else branch is the Chinese choice.
			if (this.rbEnglish.Checked)
			{
				mainForm.usedCertificateName = this.EnglishCertificateName;
				mainForm.certificateLang = 1;
			}
			else
			{
				mainForm.usedCertificateName = this.ChineseCertificateName;
				mainForm.certificateLang = 0;
			}
			// Font sizes and login status pass through unchanged, so the new window gets whatever
			// values were set on this dialog, including zeros if none were.
			mainForm.usedStudentNameFontSize = this.selectedStudentNameFontSize;
			mainForm.usedSchoolNameFontSize = this.selectedSchoolNameFontSize;
			mainForm.printStudentNameFontSize = this.printStudentNameFontSize;
			mainForm.printSchoolNameFontSize = this.printSchoolNameFontSize;
			mainForm.currentLoginStatus = this.currentLoginStatus;
			// Hidden rather than closed, because closing this form ends the whole application.
			this.Hide();
			mainForm.Show();
		}

		private void CertificateSelect_FormClosed(object sender, FormClosedEventArgs e)
		{
			// This also runs when the user dismisses the dialog without pressing OK, so cancelling
			// the selection ends the program instead of returning to an earlier window.
			System.Windows.Forms.Application.Exit();
		}

		public string selectedCertificateName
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

		public float selectedStudentNameFontSize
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

		public float selectedSchoolNameFontSize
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
	}
}
