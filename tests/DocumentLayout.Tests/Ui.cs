using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DocumentLayout.Tests
{
	/// <summary>
	/// A temporary working folder, as the program is started from: the certificate templates and,
	/// when a list is given, that list as input.xls.
	/// </summary>
	internal sealed class WorkFolder : IDisposable
	{
		private readonly string previous = Directory.GetCurrentDirectory();
		public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName());

		public WorkFolder(string list)
		{
			string output = AppDomain.CurrentDomain.BaseDirectory;
			Directory.CreateDirectory(this.Path);
			foreach (string template in Directory.GetFiles(output, "certificate_screen_*.jpg"))
				File.Copy(template, System.IO.Path.Combine(this.Path, System.IO.Path.GetFileName(template)));
			if (list != null)
				File.Copy(System.IO.Path.Combine(output, list), System.IO.Path.Combine(this.Path, "input.xls"));
			Directory.SetCurrentDirectory(this.Path);
		}

		public void Dispose()
		{
			Directory.SetCurrentDirectory(this.previous);
			foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
				form.Dispose();
			Directory.Delete(this.Path, true);
		}
	}

	internal static class Ui
	{
		public static T Get<T>(object owner, string member)
		{
			FieldInfo field = owner.GetType().GetField(member, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return (T)field.GetValue(owner);
		}

		public static void Click(object form, string item)
		{
			Get<ToolStripItem>(form, item).PerformClick();
		}

		/// <summary>
		/// Runs action and answers each modal dialog it opens: a message box is closed and its
		/// text returned (Mono's message box holds it in msgbox_text), a dialog with an OK button
		/// is accepted.
		/// </summary>
		public static List<string> Answering(Action action)
		{
			List<string> messages = new List<string>();
			Timer timer = new Timer { Interval = 100 };
			timer.Tick += (sender, e) =>
			{
				foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
				{
					if (dialog.GetType().Name == "MessageBoxForm")
					{
						messages.Add(Get<string>(dialog, "msgbox_text"));
						dialog.Close();
					}
					else
					{
						((Button)dialog.AcceptButton).PerformClick();
					}
				}
			};
			timer.Start();
			try
			{
				action();
			}
			finally
			{
				timer.Dispose();
			}
			return messages;
		}

		/// <summary>
		/// Prints through the form's own PrintDocument into page images. Mono sizes the images
		/// from the portrait paper, so each page's orientation is read from its page settings.
		/// </summary>
		public static Image[] Pages(object form, Action print, out bool landscape)
		{
			PrintDocument document = Get<PrintDocument>(form, "PrintDocument1");
			PreviewPrintController preview = new PreviewPrintController();
			bool allLandscape = true;
			PrintPageEventHandler check = (sender, e) => allLandscape &= e.PageSettings.Landscape;
			document.PrintController = preview;
			document.PrintPage += check;
			print();
			document.PrintPage -= check;
			landscape = allLandscape;
			return preview.GetPreviewPageInfo().Select(p => p.Image).ToArray();
		}

		/// <summary>Counts the dark pixels between two heights, given as fractions of the image.</summary>
		public static int Ink(Image image, double top, double bottom)
		{
			Bitmap bitmap = new Bitmap(image);
			int count = 0;
			for (int y = (int)(top * bitmap.Height); y < bottom * bitmap.Height; y++)
				for (int x = 0; x < bitmap.Width; x += 2)
					if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
						count++;
			return count;
		}
	}
}
