/*
 * Describes a cover by its name, height and front, side and back widths, and moves it between
 * three forms: a tab-separated text line, a binary file holding the sizes and JPEG pictures, and a
 * centred print layout. Open and Save pass data through the main form's picture boxes rather than
 * through fields of the object. Printing and the landscape check work on Global.currentCover. The
 * four static images are compared by reference when printing, and any picture box still showing
 * one of them is left blank.
 */
namespace DVD_Cover {
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Drawing.Imaging;

	public class Cover {
		public string fileVersion;
		public string name;
		public int height;
		public int front;
		public int side;
		public int back;

		public static Image BackImage;
		public static Image SideImage;
		public static Image FrontImage;
		public static Image SingleImage;

		public Cover() {
		}

		public Cover(string line) {
			Set(line);
		}

		/// <summary>
		/// Only a line with exactly five tab-separated fields is used; any other line leaves every
		/// field unchanged, yet the result is still true.
		/// </summary>
		public bool Set(string line) {
			char[] seps = { '\t' };
			string[] args = line.Split(seps);
			if(args.Length == 5) {
				name = args[0];
				height = Helper.ConvertToInt32(args[1]);
				front = Helper.ConvertToInt32(args[2]);
				side = Helper.ConvertToInt32(args[3]);
				back = Helper.ConvertToInt32(args[4]);
			}
			return true;
		}

		/// <summary>
		/// Yields a resource text rather than a flag; Save stores this text in the file and Open
		/// skips over it.
		/// </summary>
		public string Multiple {
			get {
				if((side + back) > 0)
					return ResourceString.mehrfach;
				else
					return ResourceString.einfach;
			} // get
		} // Multiple

		/// <summary>
		/// Gives the 1-based position of this exact instance in Global.alCover, or 0 if it is not
		/// there; an equal copy elsewhere in the list does not match.
		/// </summary>
		public int Id {
			get {
				int id = 0;
				for(int i = 0; i < Global.alCover.Count; i++) {
					Cover cover = (Cover) Global.alCover[i];
					if(cover == this) {
						id = i + 1;
					} // if
				} // for
				return id;
			} // get
		} // Id

		/// <summary>
		/// Same field order and tab separator that Set expects, so the result can be parsed back by
		/// Set.
		/// </summary>
		public override string ToString() {
			string format = "{0}\t{1}\t{2}\t{3}\t{4}";
			string line = string.Format(format, name, height, front, side, back);
			return line;
		} // ToString

		public bool IsMultiple() {
			if((side + back) > 0)
				return true;
			else
				return false;
		} // IsMultiple

		/// <summary>
		/// Dividing by 0.254 turns millimetres into the hundredths of an inch used by printing
		/// bounds, for example 190 gives (int)748.03 = 748.
		/// </summary>
		private int Height {
			get {
				return (int) (height / 0.254);
			} // get
		} // Height

		private int Width {
			get {
				return (int) ((front + side + back) / 0.254);
			} // get
		} // Width

		public void Open(string filename) {
			// A cover is a cover with any side or back width greater than zero, and that decides
			// whether one picture or three follow the sizes.
			FileStream fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
			BinaryReader r = new BinaryReader(fs);

			try {
				// The values are read into a new Cover, not this one, and only its text line is
				// used to find or add the entry.
				Cover cover = new Cover();
				cover.fileVersion = r.ReadString();
				cover.name = r.ReadString();
				r.ReadString(); // Multiple
				cover.height = r.ReadInt32();
				cover.front = r.ReadInt32();
				cover.side = r.ReadInt32();
				cover.back = r.ReadInt32();
				// SelectCover returns false if no entry matches, so the cover is added first and
				// then selected on the second call.
				if(!Global.SelectCover(cover.ToString())) {
					Global.mama.Add(cover.ToString(), Tabelle.Cover);
				} // if
				Global.SelectCover(cover.ToString());
				if(cover.IsMultiple()) {
					// Pictures are read in the order front, side, back, which must match the order
					// Save writes them in.
					Global.mama.controlVorlage.controlMultiple.pictureFront.Image = ReadImage(r);
					Global.mama.controlVorlage.controlMultiple.pictureSide.Image = ReadImage(r);
					Global.mama.controlVorlage.controlMultiple.pictureBack.Image = ReadImage(r);
				} else
					Global.mama.controlVorlage.controlSingle.pictureFront.Image = ReadImage(r);
			} finally {
				r.Close();
				fs.Close();
			} // try
		} // Open

		public void Save(string filename) {
			FileStream fs = new FileStream(filename, FileMode.Create, FileAccess.Write);
			BinaryWriter w = new BinaryWriter(fs);
			try {
				// The fields go out in the order Open reads them, followed by one length-prefixed
				// picture or three.
				fileVersion = "fileVersion-1";
				w.Write(fileVersion);
				w.Write(name);
				w.Write(Multiple);
				w.Write(height);
				w.Write(front);
				w.Write(side);
				w.Write(back);
				if(IsMultiple()) {
					WriteImage(w, Global.mama.controlVorlage.controlMultiple.pictureFront.Image);
					WriteImage(w, Global.mama.controlVorlage.controlMultiple.pictureSide.Image);
					WriteImage(w, Global.mama.controlVorlage.controlMultiple.pictureBack.Image);
				} else
					WriteImage(w, Global.mama.controlVorlage.controlSingle.pictureFront.Image);
			} finally {
				w.Close();
				fs.Close();
			} // try
		} // Save

		/// <summary>
		/// The picture is re-encoded as JPEG, and its byte count is written as a 32-bit prefix so
		/// ReadImage knows how many bytes to take.
		/// </summary>
		private void WriteImage(BinaryWriter w, Image img) {
			MemoryStream ms = new MemoryStream();
			img.Save(ms, ImageFormat.Jpeg);
			int length = (int) ms.Length;
			w.Write(length);
			w.Write(ms.ToArray());
		} // WriteImage

		private Image ReadImage(BinaryReader r) {
			int length = r.ReadInt32();
			MemoryStream ms = new MemoryStream(r.ReadBytes(length));
			Image img = Image.FromStream(ms);
			return img;
		} // ReadImage

		/// <summary>
		/// Both widths are in hundredths of an inch; a cover wider than the paper switches to
		/// landscape, and nothing switches back to portrait.
		/// </summary>
		public static void CheckPrinter(PrintDocument printDocument) {
			int coverWidth = Global.currentCover.Width;
			int paperWidth = printDocument.DefaultPageSettings.PaperSize.Width;
			if(paperWidth < coverWidth)
				printDocument.DefaultPageSettings.Landscape = true;
		} // CheckPrinter

		public static void Print(PrintPageEventArgs e) {
			Graphics g = e.Graphics;

			int width = Global.currentCover.Width;
			int height = Global.currentCover.Height;

			int rectWidth = e.MarginBounds.Right - e.MarginBounds.Left;
			// Centres the cover in the margin box: a margin left of 100, a margin width of 650 and
			// a cover width of 500 give 100 + 75 = 175.
			int rectLeft = e.MarginBounds.Left + (rectWidth - width) / 2;

			int rectHeight = e.MarginBounds.Bottom - e.MarginBounds.Top;
			int rectTop = e.MarginBounds.Top + (rectHeight - height) / 2;

			Image img;

			// Each picture is stretched over its whole rectangle. The overload without a source
			// rectangle is used because Mono's printer graphics scale the other one by 100/72.
			img = Global.mama.controlVorlage.controlSingle.pictureFront.Image;
			if(!Global.currentCover.IsMultiple()) {
				Rectangle rect = new Rectangle(rectLeft, rectTop, width, height);
				g.DrawImage(img, rect);
				g.DrawRectangle(Pens.LightGray, rect);
			} else {
				// Back, side and front are laid out left to right, each section as tall as the
				// whole cover.
				int backWidth = (int) (Global.currentCover.back / 0.254);
				int sideWidth = (int) (Global.currentCover.side / 0.254);
				int frontWidth = (int) (Global.currentCover.front / 0.254);

				int sideLeft = rectLeft + backWidth;
				int frontLeft = rectLeft + backWidth + sideWidth;

				Rectangle rect1 = new Rectangle(rectLeft, rectTop, backWidth, height);
				Rectangle rect2 = new Rectangle(sideLeft, rectTop, sideWidth, height);
				Rectangle rect3 = new Rectangle(frontLeft, rectTop, frontWidth, height);

				img = Global.mama.controlVorlage.controlMultiple.pictureSide.Image;
				// A picture box still showing the static placeholder is not drawn, so that section
				// prints empty.
				if(img != Cover.SideImage)
					g.DrawImage(img, rect2);

				img = Global.mama.controlVorlage.controlMultiple.pictureBack.Image;
				if(img != Cover.BackImage)
					g.DrawImage(img, rect1);

				img = Global.mama.controlVorlage.controlMultiple.pictureFront.Image;
				if(img != Cover.FrontImage)
					g.DrawImage(img, rect3);

				// Outlines are drawn after all pictures, so the section borders lie on top of
				// them.
				g.DrawRectangle(Pens.LightGray, rect2);
				g.DrawRectangle(Pens.LightGray, rect1);
				g.DrawRectangle(Pens.LightGray, rect3);
			} // if

			// The whole cover fits on one page.
			e.HasMorePages = false;
		} // Print

		public ListViewItem CreateListViewItem() {
			ListViewItem item = new ListViewItem(name);
			item.SubItems.Add(height.ToString());
			item.SubItems.Add(front.ToString());
			item.SubItems.Add(side.ToString());
			item.SubItems.Add(back.ToString());
			// The Tag holds the list position from Id, which is 0 for a cover that is not in
			// Global.alCover.
			item.Tag = Id;
			return item;
		} // CreateListViewItem
	} // class
} // namespace
