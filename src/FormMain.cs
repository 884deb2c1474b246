namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Drawing.Printing;
	using System.Globalization;

	/// <summary>
	/// Main window: the template panel and the menu. It also keeps the template list, whose ids
	/// are the 1-based positions in Global.alCover.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		public ControlVorlage controlVorlage;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuDatei;
		private System.Windows.Forms.ToolStripMenuItem menuOpen;
		private System.Windows.Forms.ToolStripMenuItem menuSave;
		private System.Windows.Forms.ToolStripMenuItem menuSaveAs;
		private System.Windows.Forms.ToolStripSeparator menuSeparator;
		private System.Windows.Forms.ToolStripMenuItem menuPageSetup;
		private System.Windows.Forms.ToolStripMenuItem menuPrint;
		private System.Windows.Forms.ToolStripMenuItem menuVorlage;
		private System.Windows.Forms.ToolStripMenuItem menuSelectEdit;
		private System.Drawing.Printing.PrintDocument printDocument;
		private System.Windows.Forms.PageSetupDialog pageSetupDialog;
		private System.Windows.Forms.PrintDialog printDialog;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public FormMain()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			Global.mama = this;
			new Global();
			Global.Initialize();
			Global.SelectCover(0);
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.menuStrip = new System.Windows.Forms.MenuStrip();
			this.menuDatei = new System.Windows.Forms.ToolStripMenuItem();
			this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSaveAs = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSeparator = new System.Windows.Forms.ToolStripSeparator();
			this.menuPageSetup = new System.Windows.Forms.ToolStripMenuItem();
			this.menuPrint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuVorlage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.controlVorlage = new DVD_Cover.ControlVorlage();
			this.printDocument = new System.Drawing.Printing.PrintDocument();
			this.pageSetupDialog = new System.Windows.Forms.PageSetupDialog();
			this.printDialog = new System.Windows.Forms.PrintDialog();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuDatei,
				this.menuVorlage});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(540, 24);
			this.menuStrip.TabIndex = 1;
			// 
			// menuDatei
			// 
			this.menuDatei.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuOpen,
				this.menuSave,
				this.menuSaveAs,
				this.menuSeparator,
				this.menuPageSetup,
				this.menuPrint});
			this.menuDatei.Name = "menuDatei";
			this.menuDatei.Text = "&Datei";
			// 
			// menuOpen
			// 
			this.menuOpen.Name = "menuOpen";
			this.menuOpen.Text = "Ö&ffnen...";
			this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
			// 
			// menuSave
			// 
			this.menuSave.Name = "menuSave";
			this.menuSave.Text = "&Speichern";
			this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
			// 
			// menuSaveAs
			// 
			this.menuSaveAs.Name = "menuSaveAs";
			this.menuSaveAs.Text = "Speichern &unter...";
			this.menuSaveAs.Click += new System.EventHandler(this.menuSaveAs_Click);
			// 
			// menuSeparator
			// 
			this.menuSeparator.Name = "menuSeparator";
			// 
			// menuPageSetup
			// 
			this.menuPageSetup.Name = "menuPageSetup";
			this.menuPageSetup.Text = "Seite &einrichten...";
			this.menuPageSetup.Click += new System.EventHandler(this.menuPageSetup_Click);
			// 
			// menuPrint
			// 
			this.menuPrint.Name = "menuPrint";
			this.menuPrint.Text = "&Drucken...";
			this.menuPrint.Click += new System.EventHandler(this.menuPrint_Click);
			// 
			// menuVorlage
			// 
			this.menuVorlage.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuSelectEdit});
			this.menuVorlage.Name = "menuVorlage";
			this.menuVorlage.Text = "&Vorlage";
			// 
			// menuSelectEdit
			// 
			this.menuSelectEdit.Name = "menuSelectEdit";
			this.menuSelectEdit.Text = "&Bearbeiten...";
			this.menuSelectEdit.Click += new System.EventHandler(this.menuSelectEdit_Click);
			// 
			// controlVorlage
			// 
			this.controlVorlage.Dock = System.Windows.Forms.DockStyle.Fill;
			this.controlVorlage.Location = new System.Drawing.Point(0, 24);
			this.controlVorlage.Name = "controlVorlage";
			this.controlVorlage.TabIndex = 0;
			// 
			// printDocument
			// 
			this.printDocument.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_PrintPage);
			// 
			// pageSetupDialog
			// 
			this.pageSetupDialog.Document = this.printDocument;
			// 
			// printDialog
			// 
			this.printDialog.Document = this.printDocument;
			// 
			// FormMain
			// 
			this.ClientSize = new System.Drawing.Size(540, 364);
			this.Controls.Add(this.controlVorlage);
			this.Controls.Add(this.menuStrip);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStrip;
			this.MaximizeBox = false;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Closed += new System.EventHandler(this.FormMain_Closed);
			this.menuStrip.ResumeLayout(false);
			this.menuStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new FormMain());
		}

		private void FormMain_Closed(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.Save();
		}

		#region Menü-Event-Behandlung
		public void menuOpen_Click(object sender, System.EventArgs e)
		{
			Global.OpenFile();
		}

		public void menuSave_Click(object sender, System.EventArgs e)
		{
			Global.SaveFile(false);
		}

		private void menuSaveAs_Click(object sender, System.EventArgs e)
		{
			Global.SaveFile(true);
		}

		/// <summary>
		/// The Windows page setup dialog shows millimetres in a metric region but reads the margins
		/// as tenths of a millimetre; Mono's dialog converts from hundredths of an inch itself.
		/// </summary>
		private static bool DialogNeedsMM
		{
			get
			{
				return RegionInfo.CurrentRegion.IsMetric && Type.GetType("Mono.Runtime") == null;
			}
		}

		/// <summary>
		/// Shows the margins of the settings and keeps the ones chosen in the settings.
		/// </summary>
		private void menuPageSetup_Click(object sender, System.EventArgs e)
		{
			PageSettings settings = printDocument.DefaultPageSettings;
			Margins margins = Extras.GetMargin(new Margins());
			if(DialogNeedsMM)
				Helper.InchToMM(margins);
			settings.Margins = margins;
			pageSetupDialog.PageSettings = settings;
			if(pageSetupDialog.ShowDialog(this) == DialogResult.OK)
			{
				Extras.SetMargin(settings.Margins);
				Properties.Settings.Default.Save();
			}
			else if(DialogNeedsMM)
				settings.Margins = Helper.MMToInch(margins);
		}

		public void menuPrint_Click(object sender, System.EventArgs e)
		{
			// With no templates there is no cover to print.
			if(Global.currentCover == null)
				return;
			printDocument.DefaultPageSettings.Margins = Extras.GetMargin(new Margins());
			Cover.CheckPrinter(printDocument);
			if(printDialog.ShowDialog(this) == DialogResult.OK)
				printDocument.Print();
		}

		/// <summary>
		/// Mono reports the margin bounds of a landscape page as the portrait ones turned, so the
		/// bounds are worked out from the paper, its orientation and the margins.
		/// </summary>
		private void printDocument_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
		{
			PageSettings page = e.PageSettings;
			Margins m = page.Margins;
			Size size = new Size(page.PaperSize.Width, page.PaperSize.Height);
			if(page.Landscape)
				size = new Size(page.PaperSize.Height, page.PaperSize.Width);
			Rectangle bounds = new Rectangle(m.Left, m.Top, size.Width - m.Left - m.Right, size.Height - m.Top - m.Bottom);
			PrintPageEventArgs args = new PrintPageEventArgs(e.Graphics, bounds, new Rectangle(Point.Empty, size), page);
			Cover.Print(args);
			e.HasMorePages = args.HasMorePages;
		}

		/// <summary>
		/// Opens the template editor and writes the template list afterwards.
		/// </summary>
		public void menuSelectEdit_Click(object sender, System.EventArgs e)
		{
			DlgVorlagenEditieren dlg = new DlgVorlagenEditieren();
			dlg.ShowDialog(this);
			dlg.Dispose();
			Extras.StoreVorlagen();
		}
		#endregion

		#region Vorlagenliste
		/// <summary>
		/// Appends a new cover made from the tab separated line and returns its id.
		/// </summary>
		public int Add(string line, Tabelle t)
		{
			Cover cover = new Cover(line);
			Global.alCover.Add(cover);
			return cover.Id;
		}

		/// <summary>
		/// Returns the cover with the given id, or null for 0 or an unknown id.
		/// </summary>
		public Cover GetCover(int id)
		{
			if(id < 1 || id > Global.alCover.Count)
				return null;
			return (Cover) Global.alCover[id - 1];
		}

		public bool Update(int id, Tabelle t, string line)
		{
			Cover cover = GetCover(id);
			if(cover == null)
				return false;
			return cover.Set(line);
		}

		public bool Delete(int id, Tabelle t)
		{
			Cover cover = GetCover(id);
			if(cover == null)
				return false;
			Global.alCover.Remove(cover);
			return true;
		}

		/// <summary>
		/// Fills the list with one item per cover and selects the item of the given id.
		/// </summary>
		public void FillListView(ListView list, Tabelle t, int id)
		{
			list.BeginUpdate();
			// Deselecting first tells the edit control that its cover may be gone.
			list.SelectedItems.Clear();
			list.Items.Clear();
			foreach(Cover cover in Global.alCover)
			{
				ListViewItem item = cover.CreateListViewItem();
				list.Items.Add(item);
				if(cover.Id == id)
					item.Selected = true;
			}
			list.EndUpdate();
		}
		#endregion
	}
}
