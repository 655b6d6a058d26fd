/*
 * Drives the main window against a temporary working folder holding the templates and, in most
 * tests, the sample list as input.xls. Each test checks one behaviour through the rendered images
 * or menu states: preview drawing, list loading, messages for missing files, navigation, printing
 * and exit. Drawing is checked with Ui.Ink over horizontal bands given as fractions of the image
 * height. Navigation is checked through the compact State string.
 */
using System.Collections;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DocumentLayout.Tests
{
	public class Form1Tests
	{
		[Fact]
		public void StartShowsTheFirstStudentOnTheTemplate()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();

				Image preview = Ui.Get<PictureBox>(form, "pbCertificate").Image;
				Assert.Equal(new Size(2362, 1595), preview.Size);
				// The name band is 42%–48% of the height and the school band 66.5%–71%. The first
				// student's second school line is empty, so the 71.5%–76% band must stay blank.
				Assert.True(Ui.Ink(preview, 0.42, 0.48) > 0, "student name drawn");
				Assert.True(Ui.Ink(preview, 0.665, 0.71) > 0, "school name drawn");
				Assert.Equal(0, Ui.Ink(preview, 0.715, 0.76));
			}
		}

		[Fact]
		public void ListKeepsRowsInOrderSkipsEmptyRowsAndCutsWideNames()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();

				ArrayList names = Ui.Get<ArrayList>(form, "studentName");
				// Three students are expected, in sheet order. The third name is only required to
				// be a run of W's between 1 and 79 characters long, so the check does not depend
				// on the exact cut point.
				Assert.Equal(3, names.Count);
				Assert.Equal("Chan Tai Man", names[0]);
				Assert.Equal("Lee Siu Ming", names[1]);
				string cut = (string)names[2];
				Assert.InRange(cut.Length, 1, 79);
				Assert.Equal(new string('W', cut.Length), cut);
				Assert.Equal(new object[] { "Sun School", "Harbour College", "Hill School" }, Ui.Get<ArrayList>(form, "schoolName").ToArray());
				// Missing second lines come back as empty strings, not null, and keep the same
				// index as their student.
				Assert.Equal(new object[] { "", "Secondary Section", "" }, Ui.Get<ArrayList>(form, "schoolName2").ToArray());
			}
		}

		[Fact]
		public void MissingListIsShownInAMessageBox()
		{
			// No list is copied, so input.xls is absent and the single message box must name that
			// file.
			using (new WorkFolder(null))
			{
				Form1 form = new Form1();
				var messages = Ui.Answering(form.Show);

				Assert.Single(messages);
				Assert.Contains("input.xls", messages[0]);
			}
		}

		[Fact]
		public void MissingTemplateIsShownInAMessageBox()
		{
			using (new WorkFolder("data/students.xls"))
			{
				// The Chinese template is the one the message shows a fresh Form1 looking for; the
				// window must still open after reporting it.
				File.Delete("certificate_screen_Chi-01.jpg");
				Form1 form = new Form1();
				var messages = Ui.Answering(form.Show);

				Assert.Contains("certificate_screen_Chi-01.jpg does not exist!", messages);
				Assert.True(form.Visible);
			}
		}

		[Fact]
		public void BrowsingMovesThroughTheListAndEnablesOnlyUsefulMoves()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();
				form.refreshNav();
				Assert.Equal("0 ..>>", State(form));

				Ui.Click(form, "miNext");
				Assert.Equal("1 <<>>", State(form));
				Image second = Ui.Get<PictureBox>(form, "pbCertificate").Image;
				Ui.Click(form, "miLast");
				Assert.Equal("2 <<..", State(form));
				Ui.Click(form, "miPrevious");
				Assert.Equal("1 <<>>", State(form));
				Assert.NotSame(second, Ui.Get<PictureBox>(form, "pbCertificate").Image);
				// The image shown before moving on is disposed when it is replaced, so reading its
				// width throws.
				Assert.Throws<System.ArgumentException>(() => second.Width);
				Ui.Click(form, "miFirst");
				Assert.Equal("0 ..>>", State(form));
			}
		}

		[Fact]
		public void NavigationIsOffForAListWithoutStudents()
		{
			// The list copied here is a sheet with no students; every move is then disabled and
			// the index stays at 0.
			using (new WorkFolder("input.xls"))
			{
				Form1 form = new Form1();
				form.Show();
				form.refreshNav();
				Assert.Equal("0 ....", State(form));
			}
		}

		[Fact]
		public void MissingListIsReportedByTheMenuItems()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();
				form.refreshNav();
				Ui.Click(form, "miNext");
				// Printing is enabled by hand so its click reaches the handler. The list is
				// deleted only after navigating to record 1, so each item, backward moves
				// included, meets the missing file on its own click.
				form.miGenerate.Enabled = true;
				File.Delete("input.xls");

				foreach (string item in new[] { "miNext", "miLast", "miFirst", "miGenerate" })
					Assert.Equal(new[] { "Excel file does not exist!" }, Ui.Answering(() => Ui.Click(form, item)));
			}
		}

		[Fact]
		public void OpeningAMissingListSaysSoAndStillEnablesPrinting()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();
				File.Delete("input.xls");

				var messages = Ui.Answering(() => Ui.Click(form, "miOpen"));

				// Unlike navigation, opening reports the missing file without an exclamation mark,
				// yet it still enables printing and leaves the form at record 0 with forward
				// moves.
				Assert.Equal("Excel file does not exist", messages[0]);
				Assert.True(form.miGenerate.Enabled);
				Assert.Equal("0 ..>>", State(form));
			}
		}

		[Fact]
		public void PrintingGivesOneLandscapePagePerStudentInTheChosenRange()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();
				// Student Name Full List File enables this item once the list has been opened.
				form.miGenerate.Enabled = true;
				PrinterSettings settings = Ui.Get<PrintDialog>(form, "pdPrint").PrinterSettings;

				// Every page must be landscape. The printed bands sit a little lower than on
				// screen, for example 42.2%–50% for the name.
				settings.PrintRange = PrintRange.AllPages;
				bool landscape;
				Image[] pages = Ui.Pages(form, () => Ui.Answering(() => Ui.Click(form, "miGenerate")), out landscape);
				Assert.Equal(3, pages.Length);
				Assert.True(landscape);
				Assert.True(Ui.Ink(pages[0], 0.422, 0.5) > 0, "student name printed");
				Assert.True(Ui.Ink(pages[0], 0.672, 0.71) > 0, "school name printed");
				Assert.Equal(0, Ui.Ink(pages[0], 0.713, 0.76));
				Assert.True(Ui.Ink(pages[1], 0.713, 0.76) > 0, "second school line printed");

				// Pages 2 to 3 are the second and third students, so the first printed page is the
				// one with a second school line.
				settings.PrintRange = PrintRange.SomePages;
				settings.FromPage = 2;
				settings.ToPage = 3;
				pages = Ui.Pages(form, () => Ui.Answering(() => Ui.Click(form, "miGenerate")), out landscape);
				Assert.Equal(2, pages.Length);
				Assert.True(Ui.Ink(pages[0], 0.713, 0.76) > 0, "the range starts at the second student");

				// Page 4 is past the three students, so the whole range is refused with one
				// message and no page is printed.
				settings.FromPage = 3;
				settings.ToPage = 4;
				var messages = new string[0];
				pages = Ui.Pages(form, () => messages = Ui.Answering(() => Ui.Click(form, "miGenerate")).ToArray(), out landscape);
				Assert.Equal(new[] { "Out of range!" }, messages);
				Assert.Empty(pages);
			}
		}

		[Fact]
		public void ExitClosesTheMainWindow()
		{
			using (new WorkFolder("data/students.xls"))
			{
				// The window runs as the program runs it, in a message loop of its own thread,
				// which the Application.Exit in Form1_FormClosed ends.
				Form1 form = null;
				Thread thread = new Thread(() =>
				{
					form = new Form1();
					form.Shown += (sender, e) => Ui.Click(form, "ExitToolStripMenuItem");
					Application.Run(form);
				});
				thread.IsBackground = true;
				thread.Start();
				// The 60-second limit turns a hang into a failure, and IsDisposed then shows that
				// the window was closed, not merely hidden.
				Assert.True(thread.Join(60000));

				Assert.True(form.IsDisposed);
			}
		}

		private static string State(Form1 form)
		{
			// Gives the current index, a space, then one mark each for First, Previous, Next and
			// Last. Each mark is '<' or '>' when enabled and '.' when not, so "2 <<.." means the
			// last of three records with only backward moves.
			return Ui.Get<int>(form, "m_current_record") + " " + (form.miFirst.Enabled ? "<" : ".") + (form.miPrevious.Enabled ? "<" : ".") + (form.miNext.Enabled ? ">" : ".") + (form.miLast.Enabled ? ">" : ".");
		}
	}
}
