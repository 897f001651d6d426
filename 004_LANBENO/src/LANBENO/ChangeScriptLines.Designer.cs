namespace LANBENO
{
    partial class ChangeScriptLines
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChangeScriptLines));
            this.cbChangeJumpserver = new System.Windows.Forms.CheckBox();
            this.cbChangeProtocol = new System.Windows.Forms.CheckBox();
            this.cbxProtocol = new System.Windows.Forms.ComboBox();
            this.tbCommand = new System.Windows.Forms.TextBox();
            this.cbChangeCommand = new System.Windows.Forms.CheckBox();
            this.cbxCAID = new System.Windows.Forms.ComboBox();
            this.cbChangeCAID = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.cbxJumpServers = new System.Windows.Forms.ComboBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbAllLines = new System.Windows.Forms.RadioButton();
            this.rbSelectedLines = new System.Windows.Forms.RadioButton();
            this.rbCurrentLine = new System.Windows.Forms.RadioButton();
            this.tbCommandResult = new System.Windows.Forms.TextBox();
            this.cbChangeResult = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbChangeJumpserver
            // 
            this.cbChangeJumpserver.AutoSize = true;
            this.cbChangeJumpserver.Location = new System.Drawing.Point(26, 19);
            this.cbChangeJumpserver.Name = "cbChangeJumpserver";
            this.cbChangeJumpserver.Size = new System.Drawing.Size(138, 17);
            this.cbChangeJumpserver.TabIndex = 0;
            this.cbChangeJumpserver.Text = "Change jump server to :";
            this.cbChangeJumpserver.UseVisualStyleBackColor = true;
            // 
            // cbChangeProtocol
            // 
            this.cbChangeProtocol.AutoSize = true;
            this.cbChangeProtocol.Location = new System.Drawing.Point(26, 45);
            this.cbChangeProtocol.Name = "cbChangeProtocol";
            this.cbChangeProtocol.Size = new System.Drawing.Size(122, 17);
            this.cbChangeProtocol.TabIndex = 2;
            this.cbChangeProtocol.Text = "Change protocol to :";
            this.cbChangeProtocol.UseVisualStyleBackColor = true;
            // 
            // cbxProtocol
            // 
            this.cbxProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxProtocol.FormattingEnabled = true;
            this.cbxProtocol.Items.AddRange(new object[] {
            "Telnet",
            "SSH1",
            "SSH2"});
            this.cbxProtocol.Location = new System.Drawing.Point(189, 43);
            this.cbxProtocol.Name = "cbxProtocol";
            this.cbxProtocol.Size = new System.Drawing.Size(193, 21);
            this.cbxProtocol.TabIndex = 3;
            this.cbxProtocol.SelectedIndexChanged += new System.EventHandler(this.cbxProtocol_SelectedIndexChanged);
            // 
            // tbCommand
            // 
            this.tbCommand.Location = new System.Drawing.Point(189, 69);
            this.tbCommand.Name = "tbCommand";
            this.tbCommand.Size = new System.Drawing.Size(193, 20);
            this.tbCommand.TabIndex = 5;
            this.tbCommand.TextChanged += new System.EventHandler(this.tbCommand_TextChanged);
            // 
            // cbChangeCommand
            // 
            this.cbChangeCommand.AutoSize = true;
            this.cbChangeCommand.Location = new System.Drawing.Point(26, 71);
            this.cbChangeCommand.Name = "cbChangeCommand";
            this.cbChangeCommand.Size = new System.Drawing.Size(130, 17);
            this.cbChangeCommand.TabIndex = 4;
            this.cbChangeCommand.Text = "Change command to :";
            this.cbChangeCommand.UseVisualStyleBackColor = true;
            // 
            // cbxCAID
            // 
            this.cbxCAID.FormattingEnabled = true;
            this.cbxCAID.Location = new System.Drawing.Point(189, 95);
            this.cbxCAID.Name = "cbxCAID";
            this.cbxCAID.Size = new System.Drawing.Size(193, 21);
            this.cbxCAID.TabIndex = 7;
            this.cbxCAID.SelectedIndexChanged += new System.EventHandler(this.cbxCAID_SelectedIndexChanged);
            // 
            // cbChangeCAID
            // 
            this.cbChangeCAID.AutoSize = true;
            this.cbChangeCAID.Location = new System.Drawing.Point(26, 97);
            this.cbChangeCAID.Name = "cbChangeCAID";
            this.cbChangeCAID.Size = new System.Drawing.Size(164, 17);
            this.cbChangeCAID.TabIndex = 6;
            this.cbChangeCAID.Text = "Change custom action ID to :";
            this.cbChangeCAID.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(26, 211);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(307, 211);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // cbxJumpServers
            // 
            this.cbxJumpServers.DisplayMember = "IPAddress";
            this.cbxJumpServers.FormattingEnabled = true;
            this.cbxJumpServers.Location = new System.Drawing.Point(189, 15);
            this.cbxJumpServers.Name = "cbxJumpServers";
            this.cbxJumpServers.Size = new System.Drawing.Size(193, 21);
            this.cbxJumpServers.TabIndex = 1;
            this.cbxJumpServers.ValueMember = "IPAddress";
            this.cbxJumpServers.SelectedIndexChanged += new System.EventHandler(this.cbxJumpServers_SelectedIndexChanged);
            this.cbxJumpServers.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.cbxJumpServers_Format);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbAllLines);
            this.groupBox1.Controls.Add(this.rbSelectedLines);
            this.groupBox1.Controls.Add(this.rbCurrentLine);
            this.groupBox1.Location = new System.Drawing.Point(26, 156);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(356, 48);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Scope of change ";
            // 
            // rbAllLines
            // 
            this.rbAllLines.AutoSize = true;
            this.rbAllLines.Location = new System.Drawing.Point(266, 19);
            this.rbAllLines.Name = "rbAllLines";
            this.rbAllLines.Size = new System.Drawing.Size(60, 17);
            this.rbAllLines.TabIndex = 2;
            this.rbAllLines.Text = "All lines";
            this.rbAllLines.UseVisualStyleBackColor = true;
            // 
            // rbSelectedLines
            // 
            this.rbSelectedLines.AutoSize = true;
            this.rbSelectedLines.Checked = true;
            this.rbSelectedLines.Location = new System.Drawing.Point(131, 19);
            this.rbSelectedLines.Name = "rbSelectedLines";
            this.rbSelectedLines.Size = new System.Drawing.Size(91, 17);
            this.rbSelectedLines.TabIndex = 1;
            this.rbSelectedLines.TabStop = true;
            this.rbSelectedLines.Text = "Selected lines";
            this.rbSelectedLines.UseVisualStyleBackColor = true;
            // 
            // rbCurrentLine
            // 
            this.rbCurrentLine.AutoSize = true;
            this.rbCurrentLine.Location = new System.Drawing.Point(7, 20);
            this.rbCurrentLine.Name = "rbCurrentLine";
            this.rbCurrentLine.Size = new System.Drawing.Size(78, 17);
            this.rbCurrentLine.TabIndex = 0;
            this.rbCurrentLine.Text = "Current line";
            this.rbCurrentLine.UseVisualStyleBackColor = true;
            // 
            // tbCommandResult
            // 
            this.tbCommandResult.Location = new System.Drawing.Point(189, 122);
            this.tbCommandResult.Name = "tbCommandResult";
            this.tbCommandResult.Size = new System.Drawing.Size(193, 20);
            this.tbCommandResult.TabIndex = 14;
            this.tbCommandResult.TextChanged += new System.EventHandler(this.tbCommandResult_TextChanged);
            // 
            // cbChangeResult
            // 
            this.cbChangeResult.AutoSize = true;
            this.cbChangeResult.Location = new System.Drawing.Point(26, 124);
            this.cbChangeResult.Name = "cbChangeResult";
            this.cbChangeResult.Size = new System.Drawing.Size(161, 17);
            this.cbChangeResult.TabIndex = 13;
            this.cbChangeResult.Text = "Change command  result to :";
            this.cbChangeResult.UseVisualStyleBackColor = true;
            // 
            // ChangeScriptLines
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(416, 243);
            this.Controls.Add(this.tbCommandResult);
            this.Controls.Add(this.cbChangeResult);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.cbxJumpServers);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.cbxCAID);
            this.Controls.Add(this.cbChangeCAID);
            this.Controls.Add(this.tbCommand);
            this.Controls.Add(this.cbChangeCommand);
            this.Controls.Add(this.cbxProtocol);
            this.Controls.Add(this.cbChangeProtocol);
            this.Controls.Add(this.cbChangeJumpserver);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ChangeScriptLines";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Modify script lines";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.CheckBox cbChangeJumpserver;
        private System.Windows.Forms.CheckBox cbChangeProtocol;
        private System.Windows.Forms.ComboBox cbxProtocol;
        private System.Windows.Forms.TextBox tbCommand;
        private System.Windows.Forms.CheckBox cbChangeCommand;
        private System.Windows.Forms.ComboBox cbxCAID;
        private System.Windows.Forms.CheckBox cbChangeCAID;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.ComboBox cbxJumpServers;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbAllLines;
        private System.Windows.Forms.RadioButton rbSelectedLines;
        private System.Windows.Forms.RadioButton rbCurrentLine;
        private System.Windows.Forms.TextBox tbCommandResult;
        private System.Windows.Forms.CheckBox cbChangeResult;
    }
}
