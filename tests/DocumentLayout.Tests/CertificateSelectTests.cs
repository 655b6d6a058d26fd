/*
 * Checks the template-switch path end to end. From a main window opened on the sample list, the
 * menu item opens the selection dialog with Chinese checked. Choosing English and pressing OK
 * hides both earlier windows and shows a second Form1 with language 1, the English template name
 * and a loaded preview image.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace DocumentLayout.Tests
{
	public class CertificateSelectTests
	{
		[Fact]
		public void ChoosingEnglishOpensTheMainWindowOnTheEnglishCertificate()
		{
			using (new WorkFolder("data/students.xls"))
			{
				Form1 form = new Form1();
				form.Show();

				Ui.Click(form, "miCertificateSelect");
				CertificateSelect select = Application.OpenForms.OfType<CertificateSelect>().Single();
				Assert.True(Ui.Get<RadioButton>(select, "rbChinese").Checked);
				Ui.Get<RadioButton>(select, "rbEnglish").Checked = true;
				Ui.Get<Button>(select, "btnOK").PerformClick();

				// The English window is a new Form1, so it is found as the open Form1 that is not
				// the one created here.
				Form1 english = Application.OpenForms.OfType<Form1>().Single(f => f != form);
				Assert.False(form.Visible);
				Assert.False(select.Visible);
				Assert.True(english.Visible);
				Assert.Equal(1, english.certificateLang);
				Assert.EndsWith("certificate_screen_Eng-01.jpg", english.usedCertificateName);
				Assert.NotNull(Ui.Get<PictureBox>(english, "pbCertificate").Image);
			}
		}
	}
}
