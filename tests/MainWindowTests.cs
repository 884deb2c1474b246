/*
 * NUnit tests that start the main window and work it as a user would, through its buttons, double
 * clicks, drag and drop and the template editor, checking labels, panels, pictures and Global's
 * template list. Modal windows are answered by delegates handed to Support.Modal together with the
 * window's form type name. TearDown closes any window a test left in form and clears the field, so
 * a test that failed before starting one leaves nothing behind for the next.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;

namespace DVD_Cover.Tests
{
	/// <summary>
	/// The jobs of the main window and the template editor, through FormMain as Main creates it.
	/// </summary>
	[TestFixture]
	public class MainWindowTests
	{
		FormMain form;

		[TearDown]
		public void Close()
		{
			if (form != null)
				form.Close();
			form = null;
		}

		[Test]
		public void StartShowsTheFirstTemplateAndThePlaceholders()
		{
			form = Support.Start(true);
			ControlVorlage v = form.controlVorlage;
			Assert.AreEqual("DVD_Cover - Unbenannt", form.Text);
			Assert.AreEqual("DVD Standard", v.labelVorlage.Text);
			Assert.AreEqual("mehrfach", v.labelTyp.Text);
			// The size label gives the height first, then the three panel widths.
			Assert.AreEqual("183 x 130-14-130", v.labelSize.Text);
			Assert.IsTrue(v.controlMultiple.Visible);
			Assert.IsNotNull(Cover.BackImage);
			Assert.AreSame(Cover.BackImage, v.controlMultiple.pictureBack.Image);
			Assert.AreSame(Cover.SideImage, v.controlMultiple.pictureSide.Image);
			Assert.AreSame(Cover.FrontImage, v.controlMultiple.pictureFront.Image);
			Assert.AreSame(Cover.SingleImage, v.controlSingle.pictureFront.Image);
		}

		[Test]
		public void StartWithoutTemplateFileShowsTheMessageAndStaysUp()
		{
			// Under the fr-FR UI culture this start is expected to find no template file, so a
			// message box must come up and the list must stay empty while the window stays open.
			System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("fr-FR");
			bool shown = false;
			Support.Modal(delegate { form = Support.Start(true); }, "MessageBoxForm", delegate(Form box)
			{
				shown = true;
				Support.Press(box, "OK");
			});
			Assert.IsTrue(shown);
			Assert.AreEqual(0, Global.alCover.Count);
			Assert.IsTrue(form.Visible);
			// With no templates the arrows, Speichern and Drucken do nothing, and Öffnen takes the
			// file's template.
			string file = Path.Combine(Path.GetTempPath(), "dvdcover-" + Guid.NewGuid().ToString("N") + ".pdvd");
			// A name makes Speichern write without asking, so a file appearing here would mean a
			// save ran although no cover is current.
			Global.coverName = file;
			Support.Click(form.controlVorlage, "buttonWeiter");
			Support.Click(form.controlVorlage, "buttonVorher");
			Support.Click(form.controlVorlage, "buttonSave");
			Support.Click(form.controlVorlage, "buttonPrint");
			Assert.IsNull(Global.currentCover);
			Assert.IsFalse(File.Exists(file));
			// Opening this file into an empty list makes its template the only one.
			new Cover("DVD Slim\t183\t130\t7\t130").Save(file);
			Support.Modal(delegate { Support.Click(form.controlVorlage, "buttonOpen"); }, "DialogForm", delegate(Form d) { Support.ChooseFile(d, file, "Open"); });
			File.Delete(file);
			Assert.AreEqual("DVD Slim", form.controlVorlage.labelVorlage.Text);
			Assert.AreEqual(1, Global.alCover.Count);
		}

		[Test]
		public void ArrowButtonsStepThroughTheTemplatesAndWrap()
		{
			form = Support.Start(true);
			ControlVorlage v = form.controlVorlage;
			// Going back from the first template wraps to the last, DVD Vorderseite.
			Support.Click(v, "buttonVorher");
			Assert.AreEqual("DVD Vorderseite", v.labelVorlage.Text);
			Assert.AreEqual("einfach", v.labelTyp.Text);
			Assert.AreEqual("183 x 130", v.labelSize.Text);
			Assert.IsTrue(v.controlSingle.Visible);
			Assert.IsFalse(v.controlMultiple.Visible);
			// Forward from the last wraps to the first, then on to the second.
			Support.Click(v, "buttonWeiter");
			Assert.AreEqual("DVD Standard", v.labelVorlage.Text);
			Assert.IsTrue(v.controlMultiple.Visible);
			Assert.IsFalse(v.controlSingle.Visible);
			Support.Click(v, "buttonWeiter");
			Assert.AreEqual("DVD Slim", v.labelVorlage.Text);
		}

		[Test]
		public void DoubleClickLoadsAPictureAndRefusesAFileThatIsNone()
		{
			form = Support.Start(true);
			string picture = Path.Combine(Path.GetTempPath(), "dvdcover-test.png");
			new Bitmap(30, 40).Save(picture, ImageFormat.Png);
			string text = Path.Combine(Path.GetTempPath(), "dvdcover-test.txt");
			File.WriteAllText(text, "kein Bild");

			PictureBox side = form.controlVorlage.controlMultiple.pictureSide;
			// Refusing the text file shows a message box, which is answered here before the dialog
			// is driven.
			Support.Expect("MessageBoxForm", delegate(Form box) { Support.Press(box, "OK"); });
			Support.Modal(delegate { Support.Raise(side, "OnDoubleClick", EventArgs.Empty); }, "DialogForm", delegate(Form dialog)
			{
				Support.ChooseFile(dialog, text, "Open");
			});
			// The side keeps its placeholder when the chosen file is no picture.
			Assert.AreSame(Cover.SideImage, side.Image);

			PictureBox single = form.controlVorlage.controlSingle.pictureFront;
			Support.Modal(delegate { Support.Raise(single, "OnDoubleClick", EventArgs.Empty); }, "DialogForm", delegate(Form dialog)
			{
				Support.ChooseFile(dialog, picture, "Open");
			});
			Assert.AreEqual(new Size(30, 40), single.Image.Size);
		}

		[Test]
		public void DroppedBitmapShowsInThePanel()
		{
			form = Support.Start(true);
			Bitmap bitmap = new Bitmap(5, 3, PixelFormat.Format24bppRgb);
			using (Graphics g = Graphics.FromImage(bitmap))
				g.Clear(Color.FromArgb(200, 40, 10));
			MemoryStream file = new MemoryStream();
			bitmap.Save(file, ImageFormat.Bmp);
			byte[] bytes = file.ToArray();
			// Skipping the 14-byte file header of a BMP leaves a packed DIB, the form that
			// DataFormats.Dib carries.
			MemoryStream dib = new MemoryStream(bytes, 14, bytes.Length - 14);

			foreach (Control panel in new Control[] { form.controlVorlage.controlSingle.panelFront, form.controlVorlage.controlMultiple.panelSide })
			{
				DragEventArgs e = new DragEventArgs(new DataObject(DataFormats.Dib, dib), 0, 0, 0, DragDropEffects.All, DragDropEffects.None);
				Support.Raise(panel, "OnDragEnter", e);
				// DragEnter must answer a DIB with Copy.
				Assert.AreEqual(DragDropEffects.Copy, e.Effect);
				Support.Raise(panel, "OnDragDrop", e);
				Bitmap shown = (Bitmap)((PictureBox)panel.Controls[0]).Image;
				Assert.AreEqual(new Size(5, 3), shown.Size);
				// The three channels differ, so reading red and blue swapped would fail; column 4
				// is the last pixel of a row padded from 15 to 16 bytes.
				Assert.AreEqual(Color.FromArgb(200, 40, 10).ToArgb(), shown.GetPixel(4, 0).ToArgb());
			}
		}

		[Test]
		public void TemplateEditorAddsUpdatesDeletesAndApplies()
		{
			form = Support.Start(true);
			Support.Modal(delegate { Support.Click(form.controlVorlage, "buttonVorlage"); }, "DlgVorlagenEditieren", delegate(Form dlg)
			{
				ListView list = Support.Find<ListView>(dlg, "listCover");
				// The editor lists the five templates of a fresh start.
				Assert.AreEqual(5, list.Items.Count);
				Select(list, "DVD Slim");
				Assert.AreEqual("7", Support.Find<TextBox>(dlg, "textSide").Text);

				Support.Click(dlg, "buttonNew");
				Fill(dlg, "Mini DVD", "120", "100", "10", "100");
				// Update after New appends the entry, making six, and selects it.
				Support.Click(dlg, "buttonUpdate");
				Assert.AreEqual(6, list.Items.Count);
				Assert.AreEqual("Mini DVD", list.SelectedItems[0].Text);

				Support.Find<TextBox>(dlg, "textHeight").Text = "121";
				Support.Click(dlg, "buttonUpdate");
				Assert.AreEqual("121", list.SelectedItems[0].SubItems[1].Text);

				Select(list, "Blu-ray");
				Support.Click(dlg, "buttonDelete");
				Assert.AreEqual(5, list.Items.Count);

				Select(list, "Mini DVD");
				// Closing with Mini DVD selected makes it the main window's template, as the
				// labels after the dialog show.
				Support.Click(dlg, "buttonClose");
			});
			Assert.AreEqual("Mini DVD", form.controlVorlage.labelVorlage.Text);
			Assert.AreEqual("121 x 100-10-100", form.controlVorlage.labelSize.Text);

			form.Close();
			// After a restart with Start(false), Mini DVD must still be known and Blu-ray gone, so
			// the editor's changes were stored.
			form = Support.Start(false);
			Assert.IsTrue(Global.SelectCover("Mini DVD\t121\t100\t10\t100"));
			Assert.IsFalse(Global.SelectCover("Blu-ray\t148\t128\t14\t128"));
		}

		[Test]
		public void LeavingUnsavedEditsAsksToSave()
		{
			form = Support.Start(true);
			Support.Modal(delegate { form.menuSelectEdit_Click(null, null); }, "DlgVorlagenEditieren", delegate(Form dlg)
			{
				ListView list = Support.Find<ListView>(dlg, "listCover");
				Select(list, "DVD Slim");
				Support.Find<TextBox>(dlg, "textHeight").Text = "184";
				// Selecting another entry while a height is unsaved asks to save; Yes keeps 184
				// before the fields switch to CD Booklet.
				Support.Expect("MessageBoxForm", delegate(Form box) { Support.Press(box, "Yes"); });
				Select(list, "CD Booklet");
				Assert.AreEqual("120", Support.Find<TextBox>(dlg, "textHeight").Text);
				dlg.Close();
			});
			// Index 1 is DVD Slim, second in the list.
			Assert.AreEqual(184, ((Cover)Global.alCover[1]).height);
		}

		static void Select(ListView list, string name)
		{
			// Every item is set, so only the named one ends up selected.
			foreach (ListViewItem item in list.Items)
				item.Selected = item.Text == name;
		}

		static void Fill(Form dlg, params string[] values)
		{
			// Values go in this order: name, height, front, side, back.
			string[] names = { "textName", "textHeight", "textFront", "textSide", "textBack" };
			for (int i = 0; i < names.Length; i++)
				Support.Find<TextBox>(dlg, names[i]).Text = values[i];
		}
	}
}
