/*
 * A form for typing one student's name and up to two school-name lines by hand, for a single
 * certificate. Its properties carry the template name, the language and the screen and print font
 * sizes. These are set from outside, and this form never reads or changes them. Each Preview click
 * copies the three text boxes and those settings onto a new SingleStudentPrintForm and shows it.
 * This form stays open, so more names can be previewed.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.VisualBasic.CompilerServices;
using BELLERO;

namespace DocumentLayout
{
	[DesignerGenerated()]
	public class SingleStudentForm : Form
	{
		//Required by the Windows Form Designer
		private System.ComponentModel.IContainer components;

		private Label lblStudentName;
		private Label lblSchoolName;
		private Label lblSchoolName2;
		private TextBox txtStudentName;
		private TextBox txtSchoolName;
		private TextBox txtSchoolName2;
		private Button btnPreview;
		/// <summary>
		/// Template file name, held only so that btnPreview_Click can hand it on; this form does
		/// not load or check the file.
		/// </summary>
		private string CertificateName;
		private float fs_studentName;
		private float fs_schoolName;
		private float print_fs_studentName;
		private float print_fs_schoolName;
		private int certificate_lang;

		[DebuggerNonUserCode()]
		public SingleStudentForm()
		{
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
			this.lblStudentName = new Label();
			this.lblSchoolName = new Label();
			this.lblSchoolName2 = new Label();
			this.txtStudentName = new TextBox();
			this.txtSchoolName = new TextBox();
			this.txtSchoolName2 = new TextBox();
			this.btnPreview = new Button();
			this.SuspendLayout();
			//lblStudentName
			this.lblStudentName.AutoSize = true;
			this.lblStudentName.Location = new System.Drawing.Point(12, 15);
			this.lblStudentName.Name = "lblStudentName";
			this.lblStudentName.Size = new System.Drawing.Size(120, 13);
			this.lblStudentName.TabIndex = 0;
			this.lblStudentName.Text = "Student Name 學生姓名";
			//txtStudentName
			this.txtStudentName.Location = new System.Drawing.Point(190, 12);
			this.txtStudentName.Name = "txtStudentName";
			this.txtStudentName.Size = new System.Drawing.Size(320, 20);
			this.txtStudentName.TabIndex = 1;
			//lblSchoolName
			this.lblSchoolName.AutoSize = true;
			this.lblSchoolName.Location = new System.Drawing.Point(12, 45);
			this.lblSchoolName.Name = "lblSchoolName";
			this.lblSchoolName.Size = new System.Drawing.Size(120, 13);
			this.lblSchoolName.TabIndex = 2;
			this.lblSchoolName.Text = "School Name 學校名稱";
			//txtSchoolName
			this.txtSchoolName.Location = new System.Drawing.Point(190, 42);
			this.txtSchoolName.Name = "txtSchoolName";
			this.txtSchoolName.Size = new System.Drawing.Size(320, 20);
			this.txtSchoolName.TabIndex = 3;
			//lblSchoolName2
			this.lblSchoolName2.AutoSize = true;
			this.lblSchoolName2.Location = new System.Drawing.Point(12, 75);
			this.lblSchoolName2.Name = "lblSchoolName2";
			this.lblSchoolName2.Size = new System.Drawing.Size(170, 13);
			this.lblSchoolName2.TabIndex = 4;
			this.lblSchoolName2.Text = "School Name Line 2 學校名稱第二行";
			//txtSchoolName2
			this.txtSchoolName2.Location = new System.Drawing.Point(190, 72);
			this.txtSchoolName2.Name = "txtSchoolName2";
			this.txtSchoolName2.Size = new System.Drawing.Size(320, 20);
			this.txtSchoolName2.TabIndex = 5;
			//btnPreview
			this.btnPreview.Location = new System.Drawing.Point(190, 105);
			this.btnPreview.Name = "btnPreview";
			this.btnPreview.Size = new System.Drawing.Size(200, 25);
			this.btnPreview.TabIndex = 6;
			this.btnPreview.Text = "Preview Certificate 預覽證書";
			this.btnPreview.Click += this.btnPreview_Click;
			//SingleStudentForm
			this.AcceptButton = this.btnPreview;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(524, 142);
			this.Controls.Add(this.lblStudentName);
			this.Controls.Add(this.txtStudentName);
			this.Controls.Add(this.lblSchoolName);
			this.Controls.Add(this.txtSchoolName);
			this.Controls.Add(this.lblSchoolName2);
			this.Controls.Add(this.txtSchoolName2);
			this.Controls.Add(this.btnPreview);
			this.Name = "SingleStudentForm";
			this.Text = "Student Name Individual Form 個別學生姓名輸入表格";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// Each click creates a separate print form, so repeated clicks leave several preview
		/// windows open. Text is copied exactly as typed, so an empty box arrives as an empty
		/// string, which the tests show is left undrawn.
		/// </summary>
		private void btnPreview_Click(object sender, EventArgs e)
		{
			SingleStudentPrintForm printForm = new SingleStudentPrintForm();
			printForm.studentName = this.txtStudentName.Text;
			printForm.schoolName = this.txtSchoolName.Text;
			printForm.schoolName2 = this.txtSchoolName2.Text;
			// Every setting is assigned before Show, so the values are in place when the print
			// form first appears.
			printForm.usedCertificateName = this.usedCertificateName;
			printForm.usedStudentNameFontSize = this.usedStudentNameFontSize;
			printForm.usedSchoolNameFontSize = this.usedSchoolNameFontSize;
			printForm.printStudentNameFontSize = this.printStudentNameFontSize;
			printForm.printSchoolNameFontSize = this.printSchoolNameFontSize;
			printForm.certificateLang = this.certificateLang;
			printForm.Show();
		}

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
