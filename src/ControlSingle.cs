/*
 * Shows one front image in a picture box inside a panel and lets the user replace it, either by
 * dropping bitmap data onto the panel or by double-clicking to load a file through
 * Global.LoadImage. The layout, including positions, sizes, visibility and tool tips, comes from
 * the control's resource file, while the drag and double-click handlers are wired up in code. A
 * drag is accepted in DragEnter only when device-independent bitmap data is present, and DragDrop
 * copies that data into unmanaged memory so it can be converted to an Image.
 */
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Runtime.InteropServices;
namespace DVD_Cover {
public class ControlSingle : System.Windows.Forms.UserControl {
    public System.Windows.Forms.Panel panelFront;
    private System.Windows.Forms.ToolTip toolTipVorlage;
    public System.Windows.Forms.PictureBox pictureFront;
	private System.ComponentModel.IContainer components;

	public ControlSingle()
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
        this.components = new System.ComponentModel.Container();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ControlSingle));
        this.panelFront = new System.Windows.Forms.Panel();
        this.pictureFront = new System.Windows.Forms.PictureBox();
        this.toolTipVorlage = new System.Windows.Forms.ToolTip(this.components);
        this.panelFront.SuspendLayout();
        this.SuspendLayout();
        // 
        // panelFront
        // 
        this.panelFront.AccessibleDescription = ((string)(resources.GetObject("panelFront.AccessibleDescription")));
        this.panelFront.AccessibleName = ((string)(resources.GetObject("panelFront.AccessibleName")));
        this.panelFront.AllowDrop = true;
        this.panelFront.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelFront.Anchor")));
        this.panelFront.AutoScroll = ((bool)(resources.GetObject("panelFront.AutoScroll")));
        this.panelFront.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelFront.AutoScrollMargin")));
        this.panelFront.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelFront.AutoScrollMinSize")));
        this.panelFront.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelFront.BackgroundImage")));
        this.panelFront.Controls.Add(this.pictureFront);
        this.panelFront.Cursor = System.Windows.Forms.Cursors.Default;
        this.panelFront.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelFront.Dock")));
        this.panelFront.Enabled = ((bool)(resources.GetObject("panelFront.Enabled")));
        this.panelFront.Font = ((System.Drawing.Font)(resources.GetObject("panelFront.Font")));
        this.panelFront.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelFront.ImeMode")));
        this.panelFront.Location = ((System.Drawing.Point)(resources.GetObject("panelFront.Location")));
        this.panelFront.Name = "panelFront";
        this.panelFront.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelFront.RightToLeft")));
        this.panelFront.Size = ((System.Drawing.Size)(resources.GetObject("panelFront.Size")));
        this.panelFront.TabIndex = ((int)(resources.GetObject("panelFront.TabIndex")));
        this.panelFront.Text = resources.GetString("panelFront.Text");
        this.toolTipVorlage.SetToolTip(this.panelFront, resources.GetString("panelFront.ToolTip"));
        this.panelFront.Visible = ((bool)(resources.GetObject("panelFront.Visible")));
        this.panelFront.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelFront_DragEnter);
        this.panelFront.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelFront_DragDrop);
        this.panelFront.DoubleClick += new System.EventHandler(this.panelFront_DoubleClick);
        // 
        // pictureFront
        // 
        this.pictureFront.AccessibleDescription = ((string)(resources.GetObject("pictureFront.AccessibleDescription")));
        this.pictureFront.AccessibleName = ((string)(resources.GetObject("pictureFront.AccessibleName")));
        this.pictureFront.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureFront.Anchor")));
        this.pictureFront.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureFront.BackgroundImage")));
        this.pictureFront.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureFront.Dock")));
        this.pictureFront.Enabled = ((bool)(resources.GetObject("pictureFront.Enabled")));
        this.pictureFront.Font = ((System.Drawing.Font)(resources.GetObject("pictureFront.Font")));
        this.pictureFront.Image = ((System.Drawing.Image)(resources.GetObject("pictureFront.Image")));
        this.pictureFront.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureFront.ImeMode")));
        this.pictureFront.Location = ((System.Drawing.Point)(resources.GetObject("pictureFront.Location")));
        this.pictureFront.Name = "pictureFront";
        this.pictureFront.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureFront.RightToLeft")));
        this.pictureFront.Size = ((System.Drawing.Size)(resources.GetObject("pictureFront.Size")));
        this.pictureFront.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureFront.SizeMode")));
        this.pictureFront.TabIndex = ((int)(resources.GetObject("pictureFront.TabIndex")));
        this.pictureFront.TabStop = false;
        this.pictureFront.Text = resources.GetString("pictureFront.Text");
        this.toolTipVorlage.SetToolTip(this.pictureFront, resources.GetString("pictureFront.ToolTip"));
        this.pictureFront.Visible = ((bool)(resources.GetObject("pictureFront.Visible")));
        this.pictureFront.DoubleClick += new System.EventHandler(this.panelFront_DoubleClick);
        // 
        // $this
        // 
        this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
        this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
        this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
        this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
        this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
        this.BackColor = System.Drawing.SystemColors.Control;
        this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
        this.Controls.Add(this.panelFront);
        this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
        this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
        this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
        this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
        this.Name = "ControlSingle";
        this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
        this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
        this.toolTipVorlage.SetToolTip(this, resources.GetString("$this.ToolTip"));
        this.panelFront.ResumeLayout(false);
        this.ResumeLayout(false);

	}

    private void panelFront_DragEnter(object sender, System.Windows.Forms.DragEventArgs e)
    {
        xDragEnter(panelFront, e);
    }
    
    /// <summary>
    /// Only bitmap (Dib) data gets the Copy effect; any other format leaves Effect as it came in.
    /// </summary>
    private void xDragEnter(Panel panel, System.Windows.Forms.DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.Dib))
        {
            e.Effect = DragDropEffects.Copy;
        }
    }

    private void panelFront_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
    {
        xDragDrop(panelFront, pictureFront, e);
    }

    private void xDragDrop(Panel panel, PictureBox box, System.Windows.Forms.DragEventArgs e)
    {
        if (e.Data.GetDataPresent(DataFormats.Dib))
        {
            object o = e.Data.GetData(DataFormats.Dib);
            // Dib data that does not arrive as a MemoryStream is ignored and the picture stays
            // unchanged.
            MemoryStream ms = o as MemoryStream;
            if (ms != null)
            {
                byte[] dibBuffer = ms.ToArray();
                // The element size of a byte is 1, so the block is exactly the buffer length; an
                // empty stream would throw here when reading dibBuffer[0].
                IntPtr bmpPtr = System.Runtime.InteropServices.Marshal.AllocCoTaskMem(System.Runtime.InteropServices.Marshal.SizeOf(dibBuffer[0]) * dibBuffer.Length);
                System.Runtime.InteropServices.Marshal.Copy(dibBuffer, 0, bmpPtr, dibBuffer.Length);
                try
                {
                    box.Image = DibToImage.WithStream(bmpPtr);
                }
                finally
                {
                    // The unmanaged copy is released even when the conversion throws.
                    System.Runtime.InteropServices.Marshal.FreeCoTaskMem(bmpPtr);
                }
            }
        }
    }

    /// <summary>
    /// The picture box's double-click is wired here too, so clicking the image and clicking the
    /// panel margin behave the same.
    /// </summary>
    private void panelFront_DoubleClick(object sender, System.EventArgs e)
    {
        Global.LoadImage(pictureFront);
    }
}
}
