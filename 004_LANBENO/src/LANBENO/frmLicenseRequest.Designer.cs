namespace LANBENO
{
    partial class frmLicenseRequest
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.btnOnlineRequest = new System.Windows.Forms.Button();
            this.btnClose1 = new System.Windows.Forms.Button();
            this.tbPID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tbCustName = new System.Windows.Forms.TextBox();
            this.tbCustEmail = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tpOnlineActivation = new System.Windows.Forms.TabPage();
            this.tpOfflineActivation = new System.Windows.Forms.TabPage();
            this.label6 = new System.Windows.Forms.Label();
            this.btnActivate = new System.Windows.Forms.Button();
            this.btnClose2 = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.tbLicenseString = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbRefID = new System.Windows.Forms.TextBox();
            this.tpDemoActivation = new System.Windows.Forms.TabPage();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblDemoActivationDone = new System.Windows.Forms.Label();
            this.btnRetryDemoActivation = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tpOnlineActivation.SuspendLayout();
            this.tpOfflineActivation.SuspendLayout();
            this.tpDemoActivation.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOnlineRequest
            // 
            this.btnOnlineRequest.Location = new System.Drawing.Point(12, 200);
            this.btnOnlineRequest.Name = "btnOnlineRequest";
            this.btnOnlineRequest.Size = new System.Drawing.Size(170, 23);
            this.btnOnlineRequest.TabIndex = 4;
            this.btnOnlineRequest.Text = "Request Licence";
            this.btnOnlineRequest.UseVisualStyleBackColor = true;
            this.btnOnlineRequest.Click += new System.EventHandler(this.btnRequest_Click);
            // 
            // btnClose1
            // 
            this.btnClose1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose1.Location = new System.Drawing.Point(277, 200);
            this.btnClose1.Name = "btnClose1";
            this.btnClose1.Size = new System.Drawing.Size(156, 23);
            this.btnClose1.TabIndex = 5;
            this.btnClose1.Text = "No thanks, close program";
            this.btnClose1.UseVisualStyleBackColor = true;
            this.btnClose1.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // tbPID
            // 
            this.tbPID.Location = new System.Drawing.Point(148, 108);
            this.tbPID.Name = "tbPID";
            this.tbPID.Size = new System.Drawing.Size(285, 20);
            this.tbPID.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 111);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Activation ID :";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 34);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Customer name :";
            // 
            // tbCustName
            // 
            this.tbCustName.Location = new System.Drawing.Point(148, 31);
            this.tbCustName.Name = "tbCustName";
            this.tbCustName.Size = new System.Drawing.Size(285, 20);
            this.tbCustName.TabIndex = 1;
            // 
            // tbCustEmail
            // 
            this.tbCustEmail.Location = new System.Drawing.Point(148, 68);
            this.tbCustEmail.Name = "tbCustEmail";
            this.tbCustEmail.Size = new System.Drawing.Size(285, 20);
            this.tbCustEmail.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(7, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(124, 13);
            this.label3.TabIndex = 9;
            this.label3.Text = "Customer email address :";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tpOnlineActivation);
            this.tabControl1.Controls.Add(this.tpOfflineActivation);
            this.tabControl1.Controls.Add(this.tpDemoActivation);
            this.tabControl1.Location = new System.Drawing.Point(15, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(470, 272);
            this.tabControl1.TabIndex = 12;
            // 
            // tpOnlineActivation
            // 
            this.tpOnlineActivation.Controls.Add(this.label1);
            this.tpOnlineActivation.Controls.Add(this.label3);
            this.tpOnlineActivation.Controls.Add(this.label2);
            this.tpOnlineActivation.Controls.Add(this.btnClose1);
            this.tpOnlineActivation.Controls.Add(this.tbCustEmail);
            this.tpOnlineActivation.Controls.Add(this.btnOnlineRequest);
            this.tpOnlineActivation.Controls.Add(this.tbCustName);
            this.tpOnlineActivation.Controls.Add(this.tbPID);
            this.tpOnlineActivation.Location = new System.Drawing.Point(4, 22);
            this.tpOnlineActivation.Name = "tpOnlineActivation";
            this.tpOnlineActivation.Padding = new System.Windows.Forms.Padding(3);
            this.tpOnlineActivation.Size = new System.Drawing.Size(462, 246);
            this.tpOnlineActivation.TabIndex = 0;
            this.tpOnlineActivation.Text = "Online activation";
            this.tpOnlineActivation.UseVisualStyleBackColor = true;
            // 
            // tpOfflineActivation
            // 
            this.tpOfflineActivation.Controls.Add(this.label6);
            this.tpOfflineActivation.Controls.Add(this.btnActivate);
            this.tpOfflineActivation.Controls.Add(this.btnClose2);
            this.tpOfflineActivation.Controls.Add(this.label5);
            this.tpOfflineActivation.Controls.Add(this.tbLicenseString);
            this.tpOfflineActivation.Controls.Add(this.label4);
            this.tpOfflineActivation.Controls.Add(this.tbRefID);
            this.tpOfflineActivation.Location = new System.Drawing.Point(4, 22);
            this.tpOfflineActivation.Name = "tpOfflineActivation";
            this.tpOfflineActivation.Padding = new System.Windows.Forms.Padding(3);
            this.tpOfflineActivation.Size = new System.Drawing.Size(462, 246);
            this.tpOfflineActivation.TabIndex = 1;
            this.tpOfflineActivation.Text = "Offline activation";
            this.tpOfflineActivation.UseVisualStyleBackColor = true;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(6, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(437, 26);
            this.label6.TabIndex = 14;
            this.label6.Text = "Please log on to the product website, go to Support/Activation\r\npage and follow the instructions there\r\n";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnActivate
            // 
            this.btnActivate.Location = new System.Drawing.Point(9, 206);
            this.btnActivate.Name = "btnActivate";
            this.btnActivate.Size = new System.Drawing.Size(170, 23);
            this.btnActivate.TabIndex = 13;
            this.btnActivate.Text = "Activate";
            this.btnActivate.UseVisualStyleBackColor = true;
            this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
            // 
            // btnClose2
            // 
            this.btnClose2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose2.Location = new System.Drawing.Point(287, 206);
            this.btnClose2.Name = "btnClose2";
            this.btnClose2.Size = new System.Drawing.Size(156, 23);
            this.btnClose2.TabIndex = 12;
            this.btnClose2.Text = "No thanks, close program";
            this.btnClose2.UseVisualStyleBackColor = true;
            this.btnClose2.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 134);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(78, 13);
            this.label5.TabIndex = 11;
            this.label5.Text = "License string :";
            // 
            // tbLicenseString
            // 
            this.tbLicenseString.Location = new System.Drawing.Point(89, 131);
            this.tbLicenseString.Multiline = true;
            this.tbLicenseString.Name = "tbLicenseString";
            this.tbLicenseString.Size = new System.Drawing.Size(354, 60);
            this.tbLicenseString.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 13);
            this.label4.TabIndex = 9;
            this.label4.Text = "Reference ID :";
            // 
            // tbRefID
            // 
            this.tbRefID.Location = new System.Drawing.Point(89, 45);
            this.tbRefID.Multiline = true;
            this.tbRefID.Name = "tbRefID";
            this.tbRefID.ReadOnly = true;
            this.tbRefID.Size = new System.Drawing.Size(354, 67);
            this.tbRefID.TabIndex = 8;
            // 
            // tpDemoActivation
            // 
            this.tpDemoActivation.Controls.Add(this.btnRetryDemoActivation);
            this.tpDemoActivation.Controls.Add(this.lblDemoActivationDone);
            this.tpDemoActivation.Controls.Add(this.btnClose);
            this.tpDemoActivation.Location = new System.Drawing.Point(4, 22);
            this.tpDemoActivation.Name = "tpDemoActivation";
            this.tpDemoActivation.Padding = new System.Windows.Forms.Padding(3);
            this.tpDemoActivation.Size = new System.Drawing.Size(462, 246);
            this.tpDemoActivation.TabIndex = 2;
            this.tpDemoActivation.Text = "Demo activation";
            this.tpDemoActivation.UseVisualStyleBackColor = true;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(149, 207);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(156, 23);
            this.btnClose.TabIndex = 6;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblDemoActivationDone
            // 
            this.lblDemoActivationDone.Location = new System.Drawing.Point(19, 29);
            this.lblDemoActivationDone.Name = "lblDemoActivationDone";
            this.lblDemoActivationDone.Size = new System.Drawing.Size(423, 82);
            this.lblDemoActivationDone.TabIndex = 7;
            this.lblDemoActivationDone.Text = "label7";
            this.lblDemoActivationDone.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // btnRetryDemoActivation
            // 
            this.btnRetryDemoActivation.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnRetryDemoActivation.Location = new System.Drawing.Point(192, 114);
            this.btnRetryDemoActivation.Name = "btnRetryDemoActivation";
            this.btnRetryDemoActivation.Size = new System.Drawing.Size(73, 23);
            this.btnRetryDemoActivation.TabIndex = 8;
            this.btnRetryDemoActivation.Text = "Retry";
            this.btnRetryDemoActivation.UseVisualStyleBackColor = true;
            this.btnRetryDemoActivation.Visible = false;
            this.btnRetryDemoActivation.Click += new System.EventHandler(this.btnRetryDemoActivation_Click);
            // 
            // frmLicenseRequest
            // 
            this.AcceptButton = this.btnOnlineRequest;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose1;
            this.ClientSize = new System.Drawing.Size(497, 303);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "frmLicenseRequest";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Pretty Good Terminal activation";
            this.tabControl1.ResumeLayout(false);
            this.tpOnlineActivation.ResumeLayout(false);
            this.tpOnlineActivation.PerformLayout();
            this.tpOfflineActivation.ResumeLayout(false);
            this.tpOfflineActivation.PerformLayout();
            this.tpDemoActivation.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOnlineRequest;
        private System.Windows.Forms.Button btnClose1;
        private System.Windows.Forms.TextBox tbPID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbCustName;
        private System.Windows.Forms.TextBox tbCustEmail;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tpOnlineActivation;
        private System.Windows.Forms.TabPage tpOfflineActivation;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox tbLicenseString;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbRefID;
        private System.Windows.Forms.Button btnActivate;
        private System.Windows.Forms.Button btnClose2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TabPage tpDemoActivation;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lblDemoActivationDone;
        private System.Windows.Forms.Button btnRetryDemoActivation;
    }
}
