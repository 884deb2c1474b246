/*
 * A user control that holds three sub-controls, the labels labelVorlage, labelTyp and labelSize,
 * and three buttons. The sub-controls and labels are public fields, so other code fills them in.
 * The buttons only forward to Global: two call Global.NextCover with false or true, and the third
 * calls Global.mama.menuSelectEdit_Click.
 */
namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ControlVorlage : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.ToolTip toolTipVorlage;
		public System.Windows.Forms.Label labelVorlage;
		private System.Windows.Forms.Button buttonVorher;
		public ControlMenu controlMenu;
		public System.Windows.Forms.Label labelTyp;
		public System.Windows.Forms.Label labelSize;
		private System.Windows.Forms.Button buttonWeiter;
		public ControlMultiple controlMultiple;
		public ControlSingle controlSingle;
		private System.Windows.Forms.Button buttonVorlage;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		public ControlVorlage()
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

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlVorlage));
			this.toolTipVorlage = new System.Windows.Forms.ToolTip(this.components);
			this.buttonVorher = new System.Windows.Forms.Button();
			this.buttonWeiter = new System.Windows.Forms.Button();
			this.labelVorlage = new System.Windows.Forms.Label();
			this.buttonVorlage = new System.Windows.Forms.Button();
			this.labelTyp = new System.Windows.Forms.Label();
			this.labelSize = new System.Windows.Forms.Label();
			this.controlSingle = new DVD_Cover.ControlSingle();
			this.controlMultiple = new DVD_Cover.ControlMultiple();
			this.controlMenu = new DVD_Cover.ControlMenu();
			this.SuspendLayout();
			// 
			// buttonVorher
			// 
			this.buttonVorher.AccessibleDescription = null;
			this.buttonVorher.AccessibleName = null;
			resources.ApplyResources(this.buttonVorher, "buttonVorher");
			this.buttonVorher.BackColor = System.Drawing.Color.Beige;
			this.buttonVorher.BackgroundImage = null;
			this.buttonVorher.Name = "buttonVorher";
			this.toolTipVorlage.SetToolTip(this.buttonVorher, resources.GetString("buttonVorher.ToolTip"));
			this.buttonVorher.UseVisualStyleBackColor = true;
			this.buttonVorher.Click += new System.EventHandler(this.buttonVorher_Click);
			// 
			// buttonWeiter
			// 
			this.buttonWeiter.AccessibleDescription = null;
			this.buttonWeiter.AccessibleName = null;
			resources.ApplyResources(this.buttonWeiter, "buttonWeiter");
			this.buttonWeiter.BackColor = System.Drawing.Color.Beige;
			this.buttonWeiter.BackgroundImage = null;
			this.buttonWeiter.Name = "buttonWeiter";
			this.toolTipVorlage.SetToolTip(this.buttonWeiter, resources.GetString("buttonWeiter.ToolTip"));
			this.buttonWeiter.UseVisualStyleBackColor = true;
			this.buttonWeiter.Click += new System.EventHandler(this.buttonWeiter_Click);
			// 
			// labelVorlage
			// 
			this.labelVorlage.AccessibleDescription = null;
			this.labelVorlage.AccessibleName = null;
			resources.ApplyResources(this.labelVorlage, "labelVorlage");
			this.labelVorlage.ForeColor = System.Drawing.Color.DarkOrange;
			this.labelVorlage.Name = "labelVorlage";
			this.toolTipVorlage.SetToolTip(this.labelVorlage, resources.GetString("labelVorlage.ToolTip"));
			// 
			// buttonVorlage
			// 
			this.buttonVorlage.AccessibleDescription = null;
			this.buttonVorlage.AccessibleName = null;
			resources.ApplyResources(this.buttonVorlage, "buttonVorlage");
			this.buttonVorlage.BackColor = System.Drawing.Color.LightSkyBlue;
			this.buttonVorlage.BackgroundImage = null;
			this.buttonVorlage.ForeColor = System.Drawing.Color.Blue;
			this.buttonVorlage.Name = "buttonVorlage";
			this.toolTipVorlage.SetToolTip(this.buttonVorlage, resources.GetString("buttonVorlage.ToolTip"));
			this.buttonVorlage.UseVisualStyleBackColor = true;
			this.buttonVorlage.Click += new System.EventHandler(this.buttonVorlage_Click);
			// 
			// labelTyp
			// 
			this.labelTyp.AccessibleDescription = null;
			this.labelTyp.AccessibleName = null;
			resources.ApplyResources(this.labelTyp, "labelTyp");
			this.labelTyp.ForeColor = System.Drawing.Color.GreenYellow;
			this.labelTyp.Name = "labelTyp";
			this.toolTipVorlage.SetToolTip(this.labelTyp, resources.GetString("labelTyp.ToolTip"));
			// 
			// labelSize
			// 
			this.labelSize.AccessibleDescription = null;
			this.labelSize.AccessibleName = null;
			resources.ApplyResources(this.labelSize, "labelSize");
			this.labelSize.ForeColor = System.Drawing.Color.GreenYellow;
			this.labelSize.Name = "labelSize";
			this.toolTipVorlage.SetToolTip(this.labelSize, resources.GetString("labelSize.ToolTip"));
			// 
			// controlSingle
			// 
			this.controlSingle.AccessibleDescription = null;
			this.controlSingle.AccessibleName = null;
			resources.ApplyResources(this.controlSingle, "controlSingle");
			this.controlSingle.BackColor = System.Drawing.SystemColors.Control;
			this.controlSingle.BackgroundImage = null;
			this.controlSingle.Font = null;
			this.controlSingle.Name = "controlSingle";
			this.toolTipVorlage.SetToolTip(this.controlSingle, resources.GetString("controlSingle.ToolTip"));
			// 
			// controlMultiple
			// 
			this.controlMultiple.AccessibleDescription = null;
			this.controlMultiple.AccessibleName = null;
			resources.ApplyResources(this.controlMultiple, "controlMultiple");
			this.controlMultiple.BackColor = System.Drawing.SystemColors.Control;
			this.controlMultiple.BackgroundImage = null;
			this.controlMultiple.Font = null;
			this.controlMultiple.Name = "controlMultiple";
			this.toolTipVorlage.SetToolTip(this.controlMultiple, resources.GetString("controlMultiple.ToolTip"));
			// 
			// controlMenu
			// 
			this.controlMenu.AccessibleDescription = null;
			this.controlMenu.AccessibleName = null;
			resources.ApplyResources(this.controlMenu, "controlMenu");
			this.controlMenu.BackColor = System.Drawing.Color.DodgerBlue;
			this.controlMenu.BackgroundImage = null;
			this.controlMenu.Font = null;
			this.controlMenu.Name = "controlMenu";
			this.toolTipVorlage.SetToolTip(this.controlMenu, resources.GetString("controlMenu.ToolTip"));
			// 
			// ControlVorlage
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.DodgerBlue;
			this.BackgroundImage = null;
			this.Controls.Add(this.controlSingle);
			this.Controls.Add(this.controlMultiple);
			this.Controls.Add(this.controlMenu);
			this.Controls.Add(this.buttonVorher);
			this.Controls.Add(this.labelVorlage);
			this.Controls.Add(this.buttonWeiter);
			this.Controls.Add(this.labelTyp);
			this.Controls.Add(this.labelSize);
			this.Controls.Add(this.buttonVorlage);
			this.Font = null;
			this.Name = "ControlVorlage";
			this.toolTipVorlage.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
		}

		#region Button-Event-Behandlung
		private void buttonVorher_Click(object sender, System.EventArgs e)
		{
			// The bool passed to Global.NextCover selects the direction; this control keeps no
			// position of its own.
			Global.NextCover(false);
		}

		private void buttonWeiter_Click(object sender, System.EventArgs e)
		{
			Global.NextCover(true);
		}

		private void buttonVorlage_Click(object sender, System.EventArgs e)
		{			
			// Null sender and arguments are passed, so the called handler gets no details of this
			// button.
			Global.mama.menuSelectEdit_Click(null, null);
		}
		#endregion
	}
}
