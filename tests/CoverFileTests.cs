/*
 * NUnit tests that save, open, print and set page margins for covers through the main window's
 * buttons, menus and the classes behind them, each against a freshly started window. SetUp gives
 * every test its own temporary .pdvd path, and TearDown closes the window and removes that file.
 * Solid makes one-colour bitmaps so that AssertColor, sampling one centre pixel, can tell whether
 * a panel kept its picture after a save and reload.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace DVD_Cover.Tests
{
	/// <summary>
	/// Cover files, page setup and printing, through the main window's commands and classes.
	/// </summary>
	[TestFixture]
	public class CoverFileTests
	{
		FormMain form;
		string file;

		[SetUp]
		public void StartWindow()
		{
			form = Support.Start(true);
			// The N format gives 32 hex digits with no hyphens, so no two tests share a file.
			file = Path.Combine(Path.GetTempPath(), "dvdcover-" + Guid.NewGuid().ToString("N") + ".pdvd");
		}

		[TearDown]
		public void CloseWindow()
		{
			form.Close();
			File.Delete(file);
		}

		static Bitmap Solid(Color color, int width, int height)
		{
			Bitmap bitmap = new Bitmap(width, height);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(color);
			return bitmap;
		}

		static void AssertColor(Color expected, Image image)
		{
			Color c = ((Bitmap)image).GetPixel(image.Width / 2, image.Height / 2);
			// Channel differences are summed and must stay under 30, so (250, 5, 0) passes as red
			// with 10; the message shows the colour found.
			Assert.Less(Math.Abs(c.R - expected.R) + Math.Abs(c.G - expected.G) + Math.Abs(c.B - expected.B), 30, c.ToString());
		}

		[Test]
		public void SaveAsksForANameAndCancellingWritesNothing()
		{
			// Cancelling the first save of an unnamed cover writes no file and keeps Unbenannt in
			// the title.
			Support.Modal(delegate { Support.Click(form.controlVorlage, "buttonSave"); }, "DialogForm", delegate(Form d) { Support.Press(d, "Cancel"); });
			Assert.IsFalse(File.Exists(file));
			Assert.AreEqual("DVD_Cover - Unbenannt", form.Text);

			Support.Modal(delegate { Support.Click(form.controlVorlage, "buttonSave"); }, "DialogForm", delegate(Form d) { Support.ChooseFile(d, file, "Save"); });
			Assert.IsTrue(File.Exists(file));
			Assert.AreEqual("DVD_Cover - " + file, form.Text);

			File.Delete(file);
			// Deleting the file first shows that this save really writes again, now without any
			// dialog.
			Support.Click(form.controlVorlage, "buttonSave");
			Assert.IsTrue(File.Exists(file), "a named cover is saved without asking");

			ToolStripMenuItem datei = (ToolStripMenuItem)form.MainMenuStrip.Items["menuDatei"];
			bool asked = false;
			Support.Modal(delegate { datei.DropDownItems["menuSaveAs"].PerformClick(); }, "DialogForm", delegate(Form d) { asked = true; Support.Press(d, "Cancel"); });
			Assert.IsTrue(asked);
		}

		[Test]
		public void OpenBringsBackTemplateAndPicturesOfAMultipleCover()
		{
			ControlMultiple m = form.controlVorlage.controlMultiple;
			m.pictureBack.Image = Solid(Color.Red, 40, 60);
			m.pictureSide.Image = Solid(Color.Green, 10, 60);
			Global.currentCover.Save(file);

			Global.Initialize();
			Global.NextCover(true);
			Support.Modal(delegate { Support.Click(form.controlVorlage, "buttonOpen"); }, "DialogForm", delegate(Form d) { Support.ChooseFile(d, file, "Open"); });
			Assert.AreEqual("DVD Standard", form.controlVorlage.labelVorlage.Text);
			Assert.AreEqual("DVD_Cover - " + file, form.Text);
			AssertColor(Color.Red, m.pictureBack.Image);
			AssertColor(Color.Green, m.pictureSide.Image);
			Assert.AreEqual(new Size(220, 220), m.pictureFront.Image.Size);
		}

		[Test]
		public void OpenAddsAnUnknownSingleTemplate()
		{
			form.controlVorlage.controlSingle.pictureFront.Image = Solid(Color.Blue, 30, 30);
			// Fields are name, height, front, side and back; with side and back 0 the test expects
			// the single panel.
			new Cover("Eigenes\t100\t90\t0\t0").Save(file);

			Global.Initialize();
			Global.currentCover.Open(file);
			// Five templates from Initialize plus the unknown one that opening appended.
			Assert.AreEqual(6, Global.alCover.Count);
			Assert.AreEqual("Eigenes\t100\t90\t0\t0", Global.currentCover.ToString());
			Assert.IsTrue(form.controlVorlage.controlSingle.Visible);
			AssertColor(Color.Blue, form.controlVorlage.controlSingle.pictureFront.Image);
		}

		[Test]
		public void MarginsSetAreTheOnesReadAfterARestart()
		{
			Extras.SetMargin(new Margins(39, 19, 78, 20));
			form.Close();
			System.Configuration.ApplicationSettingsBase settings = (System.Configuration.ApplicationSettingsBase)
				typeof(FormMain).Assembly.GetType("DVD_Cover.Properties.Settings").GetProperty("Default").GetValue(null, null);
			// Reload drops the values held in memory and rereads the stored ones, so the assert
			// proves that closing the window saved them.
			settings.Reload();
			Margins m = Extras.GetMargin(new Margins());
			Assert.AreEqual(new Margins(39, 19, 78, 20), m);

			// 39 hundredths of an inch are 9.906 mm, so 99 tenths; 20 are 5.08 mm, so 50: the
			// fraction is dropped, not rounded.
			Assert.AreEqual(new Margins(99, 48, 198, 50), Helper.InchToMM(m));
			// These are the millimetre values above turned back and truncated: 99 / 2.54 = 38.98
			// gives 38, so a round trip can lose a hundredth.
			Assert.AreEqual(new Margins(38, 18, 77, 19), Helper.MMToInch(m));
		}

		[Test]
		public void PrintDrawsEachPanelAtItsSizeCentredWithinTheMargins()
		{
			form.controlVorlage.controlMultiple.pictureBack.Image = Solid(Color.Red, 40, 60);
			Bitmap paper = Solid(Color.White, 1169, 827);
			PageSettings page = new PageSettings();
			// The paper is given upright and turned by Landscape, so the handler swaps it to 1169
			// x 827, the bitmap's size.
			page.PaperSize = new PaperSize("A4", 827, 1169);
			page.Landscape = true;
			page.Margins = new Margins(39, 19, 78, 19);
			using (Graphics g = Graphics.FromImage(paper))
			{
				PrintPageEventArgs e = new PrintPageEventArgs(g, Rectangle.Empty, Rectangle.Empty, page);
				// The handler is private and rebuilds both rectangles from the page settings, so
				// empty ones are passed.
				typeof(FormMain).GetMethod("printDocument_PrintPage", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, e });
			}
			// 130-14-130 x 183 mm are 511-55-511 x 720 hundredths of an inch (1078 wide); the area
			// within the margins is 1111 x 730, so the cover starts at 39 + 16 and 78 + 5.
			Assert.AreEqual(Color.White.ToArgb(), paper.GetPixel(40, 400).ToArgb());
			Assert.AreEqual(Color.LightGray.ToArgb(), paper.GetPixel(55, 400).ToArgb());
			Assert.AreEqual(Color.Red.ToArgb(), paper.GetPixel(100, 130).ToArgb());
			// The cover runs down from 83 to 83 + 720 = 803, so 760 is inside it and 825 below it.
			Assert.AreEqual(Color.Red.ToArgb(), paper.GetPixel(500, 760).ToArgb());
			Assert.AreEqual(Color.White.ToArgb(), paper.GetPixel(500, 825).ToArgb());
			// 55 + 511 = 566 is where the back meets the spine.
			Assert.AreEqual(Color.LightGray.ToArgb(), paper.GetPixel(566, 400).ToArgb());
			Assert.AreEqual(Color.White.ToArgb(), paper.GetPixel(593, 400).ToArgb(), "placeholder spine");
			Assert.AreEqual(Color.White.ToArgb(), paper.GetPixel(900, 400).ToArgb(), "placeholder front");
			// 55 + 1078 - 1 = 1132 is the cover's last column.
			Assert.AreEqual(Color.LightGray.ToArgb(), paper.GetPixel(1132, 400).ToArgb());
		}
	}
}
