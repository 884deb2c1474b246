/*
 * A fixed dialog for editing cover templates: a details list on a single tab shows the templates,
 * and an embedded ControlCoverEdit edits the selected one. On load the editor is bound to this
 * form, the list and the Cover table, and then the list is filled. Each change of selection passes
 * the selected item's Tag id to the editor. When the form closes by any route, the selected
 * template is made the current cover through Global.SelectCover.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
namespace DVD_Cover {
public class DlgVorlagenEditieren : System.Windows.Forms.Form {
    private System.Windows.Forms.Button buttonClose;
    private System.Windows.Forms.TabControl tabControl;
    private System.Windows.Forms.TabPage pageCover;
    private System.Windows.Forms.ListView listCover;
    private DVD_Cover.ControlCoverEdit eingabeCover;
    private System.Windows.Forms.ColumnHeader columnName;
    private System.Windows.Forms.ColumnHeader columnHeight;
    private System.Windows.Forms.ColumnHeader columnFront;
    private System.Windows.Forms.ColumnHeader columnSide;
    private System.Windows.Forms.ColumnHeader columnBack;
	private System.ComponentModel.Container components;

	public DlgVorlagenEditieren()
	{
		InitializeComponent();
	}

	protected override void Dispose(bool disposing)
	{
		if(disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgVorlagenEditieren));
        this.buttonClose = new System.Windows.Forms.Button();
        this.tabControl = new System.Windows.Forms.TabControl();
        this.pageCover = new System.Windows.Forms.TabPage();
        this.listCover = new System.Windows.Forms.ListView();
        this.columnName = new System.Windows.Forms.ColumnHeader();
        this.columnHeight = new System.Windows.Forms.ColumnHeader();
        this.columnFront = new System.Windows.Forms.ColumnHeader();
        this.columnSide = new System.Windows.Forms.ColumnHeader();
        this.columnBack = new System.Windows.Forms.ColumnHeader();
        this.eingabeCover = new DVD_Cover.ControlCoverEdit();
        this.tabControl.SuspendLayout();
        this.pageCover.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonClose
        // 
        this.buttonClose.AccessibleDescription = null;
        this.buttonClose.AccessibleName = null;
        resources.ApplyResources(this.buttonClose, "buttonClose");
        this.buttonClose.BackColor = System.Drawing.SystemColors.Control;
        this.buttonClose.BackgroundImage = null;
        this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonClose.Name = "buttonClose";
        this.buttonClose.UseVisualStyleBackColor = false;
        this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
        // 
        // tabControl
        // 
        this.tabControl.AccessibleDescription = null;
        this.tabControl.AccessibleName = null;
        resources.ApplyResources(this.tabControl, "tabControl");
        this.tabControl.BackgroundImage = null;
        this.tabControl.Controls.Add(this.pageCover);
        this.tabControl.Font = null;
        this.tabControl.Name = "tabControl";
        this.tabControl.SelectedIndex = 0;
        // 
        // pageCover
        // 
        this.pageCover.AccessibleDescription = null;
        this.pageCover.AccessibleName = null;
        resources.ApplyResources(this.pageCover, "pageCover");
        this.pageCover.BackgroundImage = null;
        this.pageCover.Controls.Add(this.listCover);
        this.pageCover.Controls.Add(this.eingabeCover);
        this.pageCover.Font = null;
        this.pageCover.Name = "pageCover";
        // 
        // listCover
        // 
        this.listCover.AccessibleDescription = null;
        this.listCover.AccessibleName = null;
        resources.ApplyResources(this.listCover, "listCover");
        this.listCover.BackgroundImage = null;
        this.listCover.BorderStyle = System.Windows.Forms.BorderStyle.None;
        this.listCover.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnName,
                    this.columnHeight,
                    this.columnFront,
                    this.columnSide,
                    this.columnBack});
        this.listCover.FullRowSelect = true;
        this.listCover.GridLines = true;
        this.listCover.HideSelection = false;
        this.listCover.MultiSelect = false;
        this.listCover.Name = "listCover";
        this.listCover.Sorting = System.Windows.Forms.SortOrder.Ascending;
        this.listCover.UseCompatibleStateImageBehavior = false;
        this.listCover.View = System.Windows.Forms.View.Details;
        this.listCover.SelectedIndexChanged += new System.EventHandler(this.listCover_SelectedIndexChanged);
        this.listCover.DoubleClick += new System.EventHandler(this.listCover_DoubleClick);
        // 
        // columnName
        // 
        resources.ApplyResources(this.columnName, "columnName");
        // 
        // columnHeight
        // 
        resources.ApplyResources(this.columnHeight, "columnHeight");
        // 
        // columnFront
        // 
        resources.ApplyResources(this.columnFront, "columnFront");
        // 
        // columnSide
        // 
        resources.ApplyResources(this.columnSide, "columnSide");
        // 
        // columnBack
        // 
        resources.ApplyResources(this.columnBack, "columnBack");
        // 
        // eingabeCover
        // 
        this.eingabeCover.AccessibleDescription = null;
        this.eingabeCover.AccessibleName = null;
        resources.ApplyResources(this.eingabeCover, "eingabeCover");
        this.eingabeCover.BackColor = System.Drawing.SystemColors.Control;
        this.eingabeCover.BackgroundImage = null;
        this.eingabeCover.Font = null;
        this.eingabeCover.Name = "eingabeCover";
        // 
        // $this
        // 
        this.AccessibleDescription = null;
        this.AccessibleName = null;
        resources.ApplyResources(this, "$this");
        this.BackColor = System.Drawing.Color.Honeydew;
        this.BackgroundImage = null;
        this.CancelButton = this.buttonClose;
        this.Controls.Add(this.tabControl);
        this.Controls.Add(this.buttonClose);
        this.Font = null;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = null;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "DlgVorlagenEditieren";
        this.ShowInTaskbar = false;
        this.Load += new System.EventHandler(this.DlgVorlagenEditieren_Load);
        this.Closing += new System.ComponentModel.CancelEventHandler(this.DlgVorlagenEditieren_Closing);
        this.tabControl.ResumeLayout(false);
        this.pageCover.ResumeLayout(false);
        this.ResumeLayout(false);

	}

    /// <summary>
    /// The button is also the form's CancelButton with DialogResult.Cancel, so Escape closes the
    /// form in the same way.
    /// </summary>
    private void buttonClose_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void linkLabel_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        Process p = new Process();
        p.StartInfo.FileName = ResourceString.url_home;
        p.StartInfo.Arguments = "";
        p.Start();
    }

    private void linkLabelBiu_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
    {
        Process p = new Process();
        p.StartInfo.FileName = ResourceString.url_biu;
        p.StartInfo.Arguments = "";
        p.Start();
    }

    public void UpdateList(ListView list, int id)
    {
        Global.mama.FillListView(list, Tabelle.Cover, id);
    }

    /// <summary>
    /// Each list item's Tag must hold a boxed int. MultiSelect is off, so at most one item is read;
    /// 0 means nothing is selected.
    /// </summary>
    private int GetSelectedId(ListView list)
    {
        int id = 0;
        foreach (ListViewItem item in list.SelectedItems)
        {
            id = (int)item.Tag;
            break;
        }
        return id;
    }

    private void listCover_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        int id = GetSelectedId(listCover);
        eingabeCover.OnSelectedIndexChanged(id);
    }

    /// <summary>
    /// The editor is bound to the list before the list is filled, so it is already set up when the
    /// first selection events arrive.
    /// </summary>
    private void DlgVorlagenEditieren_Load(object sender, System.EventArgs e)
    {
        eingabeCover.Initialize(this, listCover, Tabelle.Cover, "");
        UpdateList(listCover, 0);
    }

    /// <summary>
    /// Tag ids are one-based here: Tag 3 calls SelectCover(2), and with no selection (id 0) the
    /// current cover is left as it is.
    /// </summary>
    private void DlgVorlagenEditieren_Closing(object sender, CancelEventArgs e)
    {
        int id = GetSelectedId(listCover);
        if (id > 0)
        {
            Global.SelectCover(id - 1);
        }
    }

    /// <summary>
    /// Closing also raises Closing, so double-clicking a row picks that template as the cover.
    /// </summary>
    private void listCover_DoubleClick(object sender, System.EventArgs e)
    {
        this.Close();
    }
}
}
