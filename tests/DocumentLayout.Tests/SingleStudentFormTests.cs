/*
 * Exercises the hand-typed single-certificate path. Form1's menu item opens one SingleStudentForm
 * and then disables itself. Open fills the three boxes and presses Preview to reach the print
 * form. The preview and the printed page are checked with the same height bands as the full list.
 * Empty lines must leave their bands blank, while the school line stays in its usual place.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELLERO;
using Xunit;

namespace DocumentLayout.Tests
{
	public class SingleStudentFormTests
	{
		[Fact]
		public void TheMenuItemOpensTheFormOnce()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();

				Ui.Click(form, "miStudentNameForm");
				// The item is disabled after the first click, and a disabled item ignores
				// PerformClick, so the second click adds no form.
				Ui.Click(form, "miStudentNameForm");

				Assert.Single(Application.OpenForms.OfType<SingleStudentForm>());
				Assert.False(Ui.Get<ToolStripMenuItem>(form, "miStudentNameForm").Enabled);
			}
		}

		[Fact]
		public void TypedNamesArePreviewedAndPrintedOnOneLandscapePage()
		{
			using (new WorkFolder("data/students.xls"))
			{
				SingleStudentPrintForm printForm = Open("Chan Tai Man", "Harbour College", "Secondary Section");

				Image preview = Ui.Get<PictureBox>(printForm, "pbCertificate").Image;
				Assert.True(Ui.Ink(preview, 0.42, 0.48) > 0, "student name previewed");
				Assert.True(Ui.Ink(preview, 0.715, 0.76) > 0, "second school line previewed");

				bool landscape;
				Image[] pages = Ui.Pages(printForm, () => Ui.Answering(() => Ui.Click(printForm, "miGenerate")), out landscape);
				Assert.Single(pages);
				Assert.True(landscape);
				Assert.True(Ui.Ink(pages[0], 0.422, 0.5) > 0, "student name printed");
				Assert.True(Ui.Ink(pages[0], 0.672, 0.71) > 0, "school name printed");
				Assert.True(Ui.Ink(pages[0], 0.713, 0.76) > 0, "second school line printed");
			}
		}

		[Fact]
		public void EmptyLinesAreNotDrawnAndOneSchoolLineKeepsItsPlace()
		{
			using (new WorkFolder("data/students.xls"))
			{
				SingleStudentPrintForm printForm = Open("", "Harbour College", "");

				bool landscape;
				Image page = Ui.Pages(printForm, () => Ui.Answering(() => Ui.Click(printForm, "miGenerate")), out landscape).Single();
				// The 30%–60% band covers the name band and more, so an empty name must draw
				// nothing there, while the school line still lands in its usual 67.2%–71% band.
				Assert.Equal(0, Ui.Ink(page, 0.3, 0.6));
				Assert.True(Ui.Ink(page, 0.672, 0.71) > 0, "school name printed");
				// An empty second line leaves everything from 71.3% to 80% blank, so nothing from
				// the school line spills down.
				Assert.Equal(0, Ui.Ink(page, 0.713, 0.8));
			}
		}

		/// <summary>Types the names into the individual form that Form1 opens and presses its button.</summary>
		private static SingleStudentPrintForm Open(string studentName, string schoolName, string schoolName2)
		{
			Form1 form = new Form1();
			form.Show();
			Ui.Click(form, "miStudentNameForm");
			// Single also asserts that only one individual form is open at this point.
			SingleStudentForm studentForm = Application.OpenForms.OfType<SingleStudentForm>().Single();
			Ui.Get<TextBox>(studentForm, "txtStudentName").Text = studentName;
			Ui.Get<TextBox>(studentForm, "txtSchoolName").Text = schoolName;
			Ui.Get<TextBox>(studentForm, "txtSchoolName2").Text = schoolName2;
			Ui.Get<Button>(studentForm, "btnPreview").PerformClick();
			return Application.OpenForms.OfType<SingleStudentPrintForm>().Single();
		}
	}
}
