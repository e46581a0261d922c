using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ThermWin
{
    /// <summary>
    /// This is a user control for a trash bin that items can be dragged and dropped on.
    /// </summary>
    public class TrashCanControl : UserControl
    {
        bool itemHasBeenDropped;

        /// <summary>
        /// Set true by every drop and never cleared in this class, so whoever reads it must reset
        /// it before waiting for the next drop.
        /// </summary>
        public bool ItemHasBeenDropped
        {
            get { return itemHasBeenDropped; }
            set { itemHasBeenDropped = value; }
        }

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TrashCanControl()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
        }

        private void TrashCanControl_DragEnter(object sender, DragEventArgs e)
        {
            // Any data is accepted as a move, whatever its format; leaving Effect at None would
            // refuse the drop and DragDrop would never fire.
            e.Effect = DragDropEffects.Move;
        }

        private void TrashCanControl_DragLeave(object sender, EventArgs e)
        {

        }

        private void TrashCanControl_DragDrop(object sender, DragEventArgs e)
        {
            this.Cursor = Cursors.Default;
            itemHasBeenDropped = true;
        }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // TrashCanControl
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TrashCanControl";
            this.Size = new System.Drawing.Size(64, 56);
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TrashCanControl_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TrashCanControl_DragEnter);
            this.DragLeave += new System.EventHandler(this.TrashCanControl_DragLeave);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
