namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Main window: the template panel and the menu. It also keeps the template list, whose ids
	/// are the 1-based positions in Global.alCover.
	/// </summary>
	public class FormMain : System.Windows.Forms.Form
	{
		public ControlVorlage controlVorlage;
		private System.Windows.Forms.MenuStrip menuStrip;
		private System.Windows.Forms.ToolStripMenuItem menuVorlage;
		private System.Windows.Forms.ToolStripMenuItem menuSelectEdit;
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
			this.menuVorlage = new System.Windows.Forms.ToolStripMenuItem();
			this.menuSelectEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.controlVorlage = new DVD_Cover.ControlVorlage();
			this.menuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// menuStrip
			// 
			this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.menuVorlage});
			this.menuStrip.Location = new System.Drawing.Point(0, 0);
			this.menuStrip.Name = "menuStrip";
			this.menuStrip.Size = new System.Drawing.Size(540, 24);
			this.menuStrip.TabIndex = 1;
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
