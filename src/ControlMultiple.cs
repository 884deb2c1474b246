/*
 * Lets the user fill three side-by-side picture slots (back, side, front) either by dragging
 * device-independent bitmap data onto a slot's panel or by double-clicking its picture. Each
 * panel's DragEnter allows a copy only when DIB data is present, and DragDrop then reads that data
 * as a MemoryStream. The bytes are copied into unmanaged memory and handed to
 * DibToImage.WithStream, whose result becomes the slot's image. A double-click passes the matching
 * PictureBox to Global.LoadImage instead.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DVD_Cover {
    public class ControlMultiple : UserControl {
        //==========================================================================================
        public Panel panelBack;
        /// <summary>
        /// The side panel sits at x 220 and is 60 pixels wide, between the back panel (x 0–220) and
        /// the front panel at x 280, so the three together fill the 500-pixel width.
        /// </summary>
        public Panel panelSide;
        public Panel panelFront;
        private ToolTip toolTipVorlage;
        public PictureBox pictureBack;
        public PictureBox pictureSide;
        public PictureBox pictureFront;
        private System.ComponentModel.IContainer components;

        public ControlMultiple() {
            InitializeComponent();
        }
        /// <summary>
        /// The components container owns the tooltip, so disposing it releases the tooltip as well.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.panelBack = new System.Windows.Forms.Panel();
            this.pictureBack = new System.Windows.Forms.PictureBox();
            this.panelSide = new System.Windows.Forms.Panel();
            this.pictureSide = new System.Windows.Forms.PictureBox();
            this.panelFront = new System.Windows.Forms.Panel();
            this.pictureFront = new System.Windows.Forms.PictureBox();
            this.toolTipVorlage = new System.Windows.Forms.ToolTip(this.components);
            this.panelBack.SuspendLayout();
            this.panelSide.SuspendLayout();
            this.panelFront.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBack
            // 
            this.panelBack.AllowDrop = true;
            this.panelBack.Controls.Add(this.pictureBack);
            this.panelBack.Location = new System.Drawing.Point(0, 0);
            this.panelBack.Name = "panelBack";
            this.panelBack.Size = new System.Drawing.Size(220, 220);
            this.panelBack.TabIndex = 0;
            this.panelBack.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelBack_DragEnter);
            this.panelBack.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelBack_DragDrop);
            // 
            // pictureBack
            // 
            this.pictureBack.Location = new System.Drawing.Point(0, 0);
            this.pictureBack.Name = "pictureBack";
            this.pictureBack.Size = new System.Drawing.Size(220, 220);
            this.pictureBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBack.TabIndex = 0;
            this.pictureBack.TabStop = false;
            this.toolTipVorlage.SetToolTip(this.pictureBack, "Bild mit Doppelklick laden oder Drag & Drop");
            this.pictureBack.DoubleClick += new System.EventHandler(this.pictureBack_DoubleClick);
            // 
            // panelSide
            // 
            this.panelSide.AllowDrop = true;
            this.panelSide.Controls.Add(this.pictureSide);
            this.panelSide.Location = new System.Drawing.Point(220, 0);
            this.panelSide.Name = "panelSide";
            this.panelSide.Size = new System.Drawing.Size(60, 220);
            this.panelSide.TabIndex = 1;
            this.toolTipVorlage.SetToolTip(this.panelSide, "Bild mit Klick laden oder Drag & Drop");
            this.panelSide.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelSide_DragEnter);
            this.panelSide.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelSide_DragDrop);
            // 
            // pictureSide
            // 
            this.pictureSide.Location = new System.Drawing.Point(0, 0);
            this.pictureSide.Name = "pictureSide";
            this.pictureSide.Size = new System.Drawing.Size(60, 220);
            this.pictureSide.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureSide.TabIndex = 0;
            this.pictureSide.TabStop = false;
            this.toolTipVorlage.SetToolTip(this.pictureSide, "Bild mit Doppelklick laden oder Drag & Drop");
            this.pictureSide.DoubleClick += new System.EventHandler(this.pictureSide_DoubleClick);
            // 
            // panelFront
            // 
            this.panelFront.AllowDrop = true;
            this.panelFront.Controls.Add(this.pictureFront);
            this.panelFront.Cursor = System.Windows.Forms.Cursors.Default;
            this.panelFront.Location = new System.Drawing.Point(280, 0);
            this.panelFront.Name = "panelFront";
            this.panelFront.Size = new System.Drawing.Size(220, 220);
            this.panelFront.TabIndex = 2;
            this.toolTipVorlage.SetToolTip(this.panelFront, "Bild mit Klick laden oder Drag & Drop");
            this.panelFront.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelFront_DragEnter);
            this.panelFront.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelFront_DragDrop);
            // 
            // pictureFront
            // 
            this.pictureFront.Location = new System.Drawing.Point(0, 0);
            this.pictureFront.Name = "pictureFront";
            this.pictureFront.Size = new System.Drawing.Size(220, 220);
            this.pictureFront.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureFront.TabIndex = 0;
            this.pictureFront.TabStop = false;
            this.toolTipVorlage.SetToolTip(this.pictureFront, "Bild mit Doppelklick laden oder Drag & Drop");
            this.pictureFront.DoubleClick += new System.EventHandler(this.pictureFront_DoubleClick);
            // 
            // ControlMultiple
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.panelFront);
            this.Controls.Add(this.panelSide);
            this.Controls.Add(this.panelBack);
            this.Name = "ControlMultiple";
            this.Size = new System.Drawing.Size(500, 220);
            this.panelBack.ResumeLayout(false);
            this.panelSide.ResumeLayout(false);
            this.panelFront.ResumeLayout(false);
			this.ResumeLayout(false);
        }
        #endregion
        //==========================================================================================
        private void panelBack_DragEnter(object sender, DragEventArgs e) {
            xDragEnter(panelBack, e);
        }
        private void panelSide_DragEnter(object sender, DragEventArgs e) {
            xDragEnter(panelSide, e);
        }
        private void panelFront_DragEnter(object sender, DragEventArgs e) {
            xDragEnter(panelBack, e);
        }
        private void xDragEnter(Panel panel, DragEventArgs e) {
            // Only DIB data sets Copy; any other data leaves Effect at None, so the drop is
            // refused and DragDrop is not raised.
            if (e.Data.GetDataPresent(DataFormats.Dib)) {
                e.Effect = DragDropEffects.Copy;
            }
        }
        //==========================================================================================
        private void panelBack_DragDrop(object sender, DragEventArgs e) {
            xDragDrop(panelBack, pictureBack, e);
        }
        private void panelSide_DragDrop(object sender, DragEventArgs e) {
            xDragDrop(panelSide, pictureSide, e);
        }
        private void panelFront_DragDrop(object sender, DragEventArgs e) {
            xDragDrop(panelFront, pictureFront, e);
        }
        private void xDragDrop(Panel panel, PictureBox box, DragEventArgs e) {
            if (e.Data.GetDataPresent(DataFormats.Dib)) {
                Object obj = e.Data.GetData(DataFormats.Dib);
                
                // If the dropped data is not a MemoryStream, the drop does nothing.
                MemoryStream ms = obj as MemoryStream;
                if (ms != null) {
                    byte[] dibdata = ms.ToArray();
                    // Marshal.SizeOf of a byte is 1, so a 40,000-byte DIB gets a 40,000-byte
                    // unmanaged block.
                    IntPtr dibhandle = Marshal.AllocCoTaskMem(Marshal.SizeOf(dibdata[0]) * dibdata.Length);
                    Marshal.Copy(dibdata, 0, dibhandle, dibdata.Length);

                    // The block is freed once WithStream returns or throws, so it lives only for
                    // the duration of that call.
                    try {
                        box.Image = DibToImage.WithStream(dibhandle);
                    } finally {
                        Marshal.FreeCoTaskMem(dibhandle);
                    }
                }
            }
        }
        //==========================================================================================
        private void pictureFront_DoubleClick(object sender, EventArgs e) {
            // Each double-click handler passes its own PictureBox to Global.LoadImage.
            Global.LoadImage(pictureFront);
        }
        private void pictureSide_DoubleClick(object sender, EventArgs e) {
            Global.LoadImage(pictureSide);
        }
        private void pictureBack_DoubleClick(object sender, EventArgs e) {
            Global.LoadImage(pictureBack);
        }
    }
}
