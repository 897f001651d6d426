namespace LANBENO
{
    partial class ScriptingForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.splitScript = new System.Windows.Forms.SplitContainer();
            this.lvScript = new System.Windows.Forms.ListView();
            this.cmsScript = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.tsmiModifyLines = new System.Windows.Forms.ToolStripMenuItem();
            this.splitPanes = new System.Windows.Forms.SplitContainer();
            this.lvTerminal = new System.Windows.Forms.ListView();
            this.chLineNumber = new System.Windows.Forms.ColumnHeader();
            this.chTime = new System.Windows.Forms.ColumnHeader();
            this.chText = new System.Windows.Forms.ColumnHeader();
            this.tbActions = new System.Windows.Forms.TextBox();
            this.splitScript.Panel1.SuspendLayout();
            this.splitScript.Panel2.SuspendLayout();
            this.splitScript.SuspendLayout();
            this.cmsScript.SuspendLayout();
            this.splitPanes.Panel1.SuspendLayout();
            this.splitPanes.Panel2.SuspendLayout();
            this.splitPanes.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitScript
            // 
            this.splitScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitScript.Name = "splitScript";
            this.splitScript.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitScript.Panel1.Controls.Add(this.lvScript);
            this.splitScript.Panel2.Controls.Add(this.splitPanes);
            this.splitScript.Size = new System.Drawing.Size(900, 600);
            this.splitScript.SplitterDistance = 350;
            // 
            // lvScript
            // 
            this.lvScript.CheckBoxes = true;
            this.lvScript.ContextMenuStrip = this.cmsScript;
            this.lvScript.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvScript.FullRowSelect = true;
            this.lvScript.GridLines = true;
            this.lvScript.HideSelection = false;
            this.lvScript.Name = "lvScript";
            this.lvScript.View = System.Windows.Forms.View.Details;
            this.lvScript.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvScript_ColumnClick);
            this.lvScript.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lvScript_ItemChecked);
            // 
            // cmsScript
            // 
            this.cmsScript.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsmiModifyLines});
            this.cmsScript.Name = "cmsScript";
            // 
            // tsmiModifyLines
            // 
            this.tsmiModifyLines.Name = "tsmiModifyLines";
            this.tsmiModifyLines.Text = "Modify script lines...";
            this.tsmiModifyLines.Click += new System.EventHandler(this.tsmiModifyLines_Click);
            // 
            // splitPanes
            // 
            this.splitPanes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitPanes.Name = "splitPanes";
            this.splitPanes.Panel1.Controls.Add(this.lvTerminal);
            this.splitPanes.Panel2.Controls.Add(this.tbActions);
            this.splitPanes.SplitterDistance = 550;
            // 
            // lvTerminal
            // 
            this.lvTerminal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chLineNumber,
            this.chTime,
            this.chText});
            this.lvTerminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvTerminal.FullRowSelect = true;
            this.lvTerminal.Name = "lvTerminal";
            this.lvTerminal.View = System.Windows.Forms.View.Details;
            // 
            // chLineNumber
            // 
            this.chLineNumber.Text = "#";
            this.chLineNumber.Width = 50;
            // 
            // chTime
            // 
            this.chTime.Text = "Time";
            this.chTime.Width = 120;
            // 
            // chText
            // 
            this.chText.Text = "Terminal";
            this.chText.Width = 400;
            // 
            // tbActions
            // 
            this.tbActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbActions.Multiline = true;
            this.tbActions.Name = "tbActions";
            this.tbActions.ReadOnly = true;
            this.tbActions.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbActions.WordWrap = false;
            // 
            // ScriptingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.splitScript);
            this.Name = "ScriptingForm";
            this.splitScript.Panel1.ResumeLayout(false);
            this.splitScript.Panel2.ResumeLayout(false);
            this.splitScript.ResumeLayout(false);
            this.cmsScript.ResumeLayout(false);
            this.splitPanes.Panel1.ResumeLayout(false);
            this.splitPanes.Panel2.ResumeLayout(false);
            this.splitPanes.Panel2.PerformLayout();
            this.splitPanes.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitScript;
        internal System.Windows.Forms.ListView lvScript;
        private System.Windows.Forms.ContextMenuStrip cmsScript;
        private System.Windows.Forms.ToolStripMenuItem tsmiModifyLines;
        private System.Windows.Forms.SplitContainer splitPanes;
        internal System.Windows.Forms.ListView lvTerminal;
        private System.Windows.Forms.ColumnHeader chLineNumber;
        private System.Windows.Forms.ColumnHeader chTime;
        private System.Windows.Forms.ColumnHeader chText;
        internal System.Windows.Forms.TextBox tbActions;
    }
}
