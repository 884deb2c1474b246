/*
 * A bar of three buttons, Öffnen, Speichern and Drucken, that hands each click to the matching
 * Datei menu handler of the main window, reached through Global.mama, so the buttons and the menu
 * run the same code. The handlers get a null sender and null event arguments, which those menu
 * methods do not read.
 */
namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Button bar of the template panel: open, save and print the cover.
	/// </summary>
	public class ControlMenu : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Button buttonOpen;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonPrint;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public ControlMenu()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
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

		#region Vom Komponenten-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonOpen = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonPrint = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonOpen
			// 
			this.buttonOpen.BackColor = System.Drawing.Color.LightSkyBlue;
			this.buttonOpen.ForeColor = System.Drawing.Color.Blue;
			this.buttonOpen.Location = new System.Drawing.Point(0, 5);
			this.buttonOpen.Name = "buttonOpen";
			this.buttonOpen.Size = new System.Drawing.Size(100, 25);
			this.buttonOpen.TabIndex = 0;
			this.buttonOpen.Text = "Öffnen";
			this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.BackColor = System.Drawing.Color.LightSkyBlue;
			this.buttonSave.ForeColor = System.Drawing.Color.Blue;
			this.buttonSave.Location = new System.Drawing.Point(110, 5);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(100, 25);
			this.buttonSave.TabIndex = 1;
			this.buttonSave.Text = "Speichern";
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonPrint
			// 
			this.buttonPrint.BackColor = System.Drawing.Color.LightSkyBlue;
			this.buttonPrint.ForeColor = System.Drawing.Color.Blue;
			this.buttonPrint.Location = new System.Drawing.Point(400, 5);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new System.Drawing.Size(100, 25);
			this.buttonPrint.TabIndex = 2;
			this.buttonPrint.Text = "Drucken";
			this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
			// 
			// ControlMenu
			// 
			this.Controls.Add(this.buttonOpen);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonPrint);
			this.Name = "ControlMenu";
			this.Size = new System.Drawing.Size(500, 35);
			this.ResumeLayout(false);
		}
		#endregion

		#region Button-Event-Behandlung
		private void buttonOpen_Click(object sender, System.EventArgs e)
		{
			// Global.mama is the FormMain that FormMain's constructor stores, so a click needs
			// that window to have been built.
			Global.mama.menuOpen_Click(null, null);
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			Global.mama.menuSave_Click(null, null);
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			// With no current cover the print handler returns before any dialog opens.
			Global.mama.menuPrint_Click(null, null);
		}
		#endregion
	}
}
