/*
 * A user control for editing cover records: it shows one record in five text boxes, tracks edits
 * through a status value and writes changes back through Global.mama. A record's ToString text is
 * split on tabs into the boxes, and the Line property joins them again in the same order for Add
 * or Update. Any text change sets Modified, which moves the status from Anzeigen to Bearbeiten and
 * refreshes the three buttons. After a successful save or delete, the owning dialog's UpdateList
 * reloads the list, and Changed reports that data was written.
 */
namespace DVD_Cover
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data.OleDb;

	public class ControlCoverEdit : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Edit state: Leer when no record is shown, Anzeigen after a record is loaded or saved,
		/// Bearbeiten once its text is changed.
		/// </summary>
		private EingabeStatus status = EingabeStatus.Anzeigen;
		private Tabelle tabelle;
		private ListView list;
		private bool bAllowDelete;
		/// <summary>
		/// Id of the shown record; 0 makes SaveChanges add a new record instead of updating one.
		/// </summary>
		private int currentId;
		private DlgVorlagenEditieren parent;
		private bool modified;
		/// <summary>
		/// Set after any successful add, update or delete since Initialize; read through Changed.
		/// </summary>
		private bool changed;
		private System.Windows.Forms.Button buttonNew;
		private System.Windows.Forms.Button buttonUpdate;
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Label labelId;
		private System.Windows.Forms.Label labelName;
		private System.Windows.Forms.TextBox textName;
		private System.Windows.Forms.TextBox textHeight;
		private System.Windows.Forms.TextBox textFront;
		private System.Windows.Forms.TextBox textSide;
		private System.Windows.Forms.TextBox textBack;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ToolTip toolTipEingabe;

		public ControlCoverEdit()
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
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlCoverEdit));
			this.buttonNew = new System.Windows.Forms.Button();
			this.labelName = new System.Windows.Forms.Label();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.labelId = new System.Windows.Forms.Label();
			this.toolTipEingabe = new System.Windows.Forms.ToolTip(this.components);
			this.textName = new System.Windows.Forms.TextBox();
			this.textHeight = new System.Windows.Forms.TextBox();
			this.textFront = new System.Windows.Forms.TextBox();
			this.textSide = new System.Windows.Forms.TextBox();
			this.textBack = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonNew
			// 
			resources.ApplyResources(this.buttonNew, "buttonNew");
			this.buttonNew.AccessibleName = null;
			this.buttonNew.BackgroundImage = null;
			this.buttonNew.Font = null;
			this.buttonNew.Name = "buttonNew";
			this.toolTipEingabe.SetToolTip(this.buttonNew, resources.GetString("buttonNew.ToolTip"));
			this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
			// 
			// labelName
			// 
			this.labelName.AccessibleDescription = null;
			this.labelName.AccessibleName = null;
			resources.ApplyResources(this.labelName, "labelName");
			this.labelName.Font = null;
			this.labelName.ForeColor = System.Drawing.Color.MidnightBlue;
			this.labelName.Name = "labelName";
			this.toolTipEingabe.SetToolTip(this.labelName, resources.GetString("labelName.ToolTip"));
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.AccessibleDescription = null;
			this.buttonUpdate.AccessibleName = null;
			resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
			this.buttonUpdate.BackgroundImage = null;
			this.buttonUpdate.Font = null;
			this.buttonUpdate.Name = "buttonUpdate";
			this.toolTipEingabe.SetToolTip(this.buttonUpdate, resources.GetString("buttonUpdate.ToolTip"));
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonDelete
			// 
			resources.ApplyResources(this.buttonDelete, "buttonDelete");
			this.buttonDelete.AccessibleName = null;
			this.buttonDelete.BackgroundImage = null;
			this.buttonDelete.Font = null;
			this.buttonDelete.Name = "buttonDelete";
			this.toolTipEingabe.SetToolTip(this.buttonDelete, resources.GetString("buttonDelete.ToolTip"));
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// labelId
			// 
			this.labelId.AccessibleDescription = null;
			this.labelId.AccessibleName = null;
			resources.ApplyResources(this.labelId, "labelId");
			this.labelId.Font = null;
			this.labelId.ForeColor = System.Drawing.Color.IndianRed;
			this.labelId.Name = "labelId";
			this.toolTipEingabe.SetToolTip(this.labelId, resources.GetString("labelId.ToolTip"));
			// 
			// textName
			// 
			this.textName.AccessibleDescription = null;
			this.textName.AccessibleName = null;
			resources.ApplyResources(this.textName, "textName");
			this.textName.BackColor = System.Drawing.SystemColors.Window;
			this.textName.BackgroundImage = null;
			this.textName.Font = null;
			this.textName.Name = "textName";
			this.toolTipEingabe.SetToolTip(this.textName, resources.GetString("textName.ToolTip"));
			this.textName.TextChanged += new System.EventHandler(this.textName_TextChanged);
			// 
			// textHeight
			// 
			this.textHeight.AccessibleDescription = null;
			this.textHeight.AccessibleName = null;
			resources.ApplyResources(this.textHeight, "textHeight");
			this.textHeight.BackColor = System.Drawing.SystemColors.Window;
			this.textHeight.BackgroundImage = null;
			this.textHeight.Font = null;
			this.textHeight.Name = "textHeight";
			this.toolTipEingabe.SetToolTip(this.textHeight, resources.GetString("textHeight.ToolTip"));
			this.textHeight.TextChanged += new System.EventHandler(this.textName_TextChanged);
			// 
			// textFront
			// 
			this.textFront.AccessibleDescription = null;
			this.textFront.AccessibleName = null;
			resources.ApplyResources(this.textFront, "textFront");
			this.textFront.BackColor = System.Drawing.SystemColors.Window;
			this.textFront.BackgroundImage = null;
			this.textFront.Font = null;
			this.textFront.Name = "textFront";
			this.toolTipEingabe.SetToolTip(this.textFront, resources.GetString("textFront.ToolTip"));
			this.textFront.TextChanged += new System.EventHandler(this.textName_TextChanged);
			// 
			// textSide
			// 
			this.textSide.AccessibleDescription = null;
			this.textSide.AccessibleName = null;
			resources.ApplyResources(this.textSide, "textSide");
			this.textSide.BackColor = System.Drawing.SystemColors.Window;
			this.textSide.BackgroundImage = null;
			this.textSide.Font = null;
			this.textSide.Name = "textSide";
			this.toolTipEingabe.SetToolTip(this.textSide, resources.GetString("textSide.ToolTip"));
			this.textSide.TextChanged += new System.EventHandler(this.textName_TextChanged);
			// 
			// textBack
			// 
			this.textBack.AccessibleDescription = null;
			this.textBack.AccessibleName = null;
			resources.ApplyResources(this.textBack, "textBack");
			this.textBack.BackColor = System.Drawing.SystemColors.Window;
			this.textBack.BackgroundImage = null;
			this.textBack.Font = null;
			this.textBack.Name = "textBack";
			this.toolTipEingabe.SetToolTip(this.textBack, resources.GetString("textBack.ToolTip"));
			this.textBack.TextChanged += new System.EventHandler(this.textName_TextChanged);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label1.Name = "label1";
			this.toolTipEingabe.SetToolTip(this.label1, resources.GetString("label1.ToolTip"));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Font = null;
			this.label2.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label2.Name = "label2";
			this.toolTipEingabe.SetToolTip(this.label2, resources.GetString("label2.ToolTip"));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.label3.Font = null;
			this.label3.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label3.Name = "label3";
			this.toolTipEingabe.SetToolTip(this.label3, resources.GetString("label3.ToolTip"));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = null;
			this.label4.AccessibleName = null;
			resources.ApplyResources(this.label4, "label4");
			this.label4.Font = null;
			this.label4.ForeColor = System.Drawing.Color.MidnightBlue;
			this.label4.Name = "label4";
			this.toolTipEingabe.SetToolTip(this.label4, resources.GetString("label4.ToolTip"));
			// 
			// ControlCoverEdit
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = null;
			this.Controls.Add(this.labelId);
			this.Controls.Add(this.labelName);
			this.Controls.Add(this.buttonNew);
			this.Controls.Add(this.buttonUpdate);
			this.Controls.Add(this.buttonDelete);
			this.Controls.Add(this.textName);
			this.Controls.Add(this.textHeight);
			this.Controls.Add(this.textFront);
			this.Controls.Add(this.textSide);
			this.Controls.Add(this.textBack);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label4);
			this.Font = null;
			this.Name = "ControlCoverEdit";
			this.toolTipEingabe.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		public void Initialize(DlgVorlagenEditieren dlg, ListView list, Tabelle t, string header) 
		{
			this.parent = dlg;
			this.list = list;

			this.tabelle = Tabelle.Cover;
			// Clears the shown record, so the control starts in Leer with the name box disabled.
			SelectCover(null);
			changed = false;

			SetStatus(EingabeStatus.Leer);
		}

		private void SetStatus(EingabeStatus newStatus) 
		{
			// Only the name box is switched, and only on a transition into or out of Leer.
			if(status != EingabeStatus.Leer && newStatus == EingabeStatus.Leer)
				textName.Enabled = false;
			else
				if(status == EingabeStatus.Leer && newStatus != EingabeStatus.Leer)
					textName.Enabled = true;

			status = newStatus;
		}

		public bool CheckStatus() 
		{
			// Only unsaved edits prompt. Answering Yes saves without refreshing an existing list
			// entry, and the return value tells whether that save happened.
			if(status == EingabeStatus.Bearbeiten) 
			{
				if(MessageBox.Show(ResourceString.save_changes,
					Application.ProductName,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question) == DialogResult.Yes) 
				{
					SaveChanges(false);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Darstellung auf das in der Liste aktivierte Element anpassen
		/// </summary>
		/// <param name="id">Aktiviertes Element</param>
		public bool OnSelectedIndexChanged(int id)
		{
			if(this.DesignMode) return false;
			// Pending edits must be saved before SelectCover overwrites the text boxes with the
			// new record.
			bool bInfo = CheckStatus();
			Cover rec = Global.mama.GetCover(id);
			SelectCover(rec);
			return bInfo;
		}

		/// <summary>
		/// Cover zur Anzeige selektieren
		/// </summary>
		/// <param name="rec">Das anzuzeigende Cover</param>
		public void SelectCover(Cover rec) 
		{
			if(rec == null) 
			{
				currentId = 0;
				Modified = false;
				SetStatus(EingabeStatus.Leer);
				return;
			}

			currentId = rec.Id;

			// Daten anzeigen
			string line = rec.ToString();

			bAllowDelete = true;
			// Fields come in the order name, height, front, side, back, as Line writes them; a
			// string with only two fields sets name and height and leaves the other three boxes
			// with their old text.
			char[] delimiterChars = { '\t' } ;
			string[] words = line.Split(delimiterChars);
			if(words.Length > 0) textName.Text = words[0];
			if(words.Length > 1) textHeight.Text = words[1];
			if(words.Length > 2) textFront.Text = words[2];
			if(words.Length > 3) textSide.Text  = words[3];
			if(words.Length > 4) textBack.Text  = words[4];

			// Filling the boxes fires TextChanged, which can switch Anzeigen to Bearbeiten, so the
			// status is set back here and Modified is cleared last to refresh the buttons.
			SetStatus(EingabeStatus.Anzeigen);
			Modified = false;
		}

		private bool Modified 
		{
			get 
			{
				return modified;
			}

			set 
			{
				modified = value;
				// Setting true moves a shown record into editing; setting false does not leave
				// editing, and both refresh the buttons.
				if(modified && status == EingabeStatus.Anzeigen)
					SetStatus(EingabeStatus.Bearbeiten);

				Helper.HelperEnableButtons(status, buttonNew, buttonUpdate, buttonDelete, bAllowDelete);
			}
		}

		public bool Changed 
		{
			get 
			{
				return changed;
			}
		}

		private string Line
		{
			get
			{
				// A tab typed into a box adds a field and shifts the later ones when SelectCover
				// splits the record again.
				string line = textName.Text;
				line += "\t" + textHeight.Text;
				line += "\t" + textFront.Text;
				line += "\t" + textSide.Text;
				line += "\t" + textBack.Text;

				return line;
			}
		}
		#region Button-Event-Behandlung
		private void buttonNew_Click(object sender, System.EventArgs e)
		{
			currentId = 0;
			// Bearbeiten is set before the texts change, so the TextChanged events fired below
			// leave the status as it is; it also enables the name box when coming from Leer.
			SetStatus(EingabeStatus.Bearbeiten);

			textName.Text = ResourceString.NeuesCover;
			this.textHeight.Text = this.textFront.Text = this.textSide.Text = this.textBack.Text = string.Empty;
			textName.Focus();

			Modified = true;
		}

		private void buttonUpdate_Click(object sender, System.EventArgs e)
		{
			textName.Focus();
			SaveChanges(true);
		}

		/// <summary>
		/// Änderung speichern
		/// </summary>
		/// <param name="bUpdate">Änderung auch in der Listenspalte anzeigen</param>
		private void SaveChanges(bool bUpdate)
		{
			// Status drops to Anzeigen before the write, whether or not Update succeeds.
			SetStatus(EingabeStatus.Anzeigen);

			if(currentId == 0) 
			{
				// Neu anlegen
				int id = Global.mama.Add(Line, this.tabelle);
				parent.UpdateList(this.list, id);
				changed = true;
			}
			else 
			{
				// Ändern
				if(Global.mama.Update(currentId, tabelle, Line))
				{
					changed = true;
					if(bUpdate) parent.UpdateList(list, currentId);
				}
			}
		}

		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			if(Global.mama.Delete(currentId, tabelle))
			{
				// After a successful delete the list is reloaded with id 0.
				parent.UpdateList(list, 0);
				changed = true;
			}


		}
		#endregion
		#region Modifiziert-Event-Behandlung
		/// <summary>
		/// Wired to all five text boxes, so any edit marks the record modified.
		/// </summary>
		private void textName_TextChanged(object sender, System.EventArgs e)
		{
			Modified = true;
		}
		#endregion
	}
}
