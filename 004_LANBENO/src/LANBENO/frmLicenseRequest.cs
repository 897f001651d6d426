/*
 * Runs license activation in a dialog whose tabs depend on the result code passed to the
 * constructor. Code 0 asks two yes/no questions and may start a demo activation before the form is
 * shown. The online and demo paths go through RequestLicence, which calls GetLicenseEx on the
 * license web service while a background worker shows a wait window. Each returned string is
 * checked with SClass.CheckLicenseResultCode and saved with SClass.WriteLicenceToFile. The offline
 * path checks a pasted string with SClass.CheckLicense2 instead. Negative codes are reported by
 * DisplayLicResult.
 */
using LicenceService;
using LANBENO.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANBENO
{
    public partial class frmLicenseRequest : Form
    {
        /// <summary>
        /// Set to true in the constructor and cleared only for code 1; when false, btnRequest_Click
        /// leaves the restart request out of its success message.
        /// </summary>
        bool RestartOnLicenseChange;

        /// <summary>
        /// Runs DoWorkAnimation; it supports cancellation so RequestLicence can end the wait window
        /// when the call returns.
        /// </summary>
        BackgroundWorker _workInProgress;

        public frmLicenseRequest(int LicResult)
        {
            InitializeComponent();
            _workInProgress = new BackgroundWorker();
            _workInProgress.WorkerSupportsCancellation = true;
            _workInProgress.DoWork += new DoWorkEventHandler(DoWorkAnimation);
            // Shown read-only on the offline tab; RequestLicence reads the reference ID from
            // SClass again for each server call.
            tbRefID.Text = SClass.GetReferenceID();

            this.label1.Visible = true;
            this.label2.Visible = true;
            this.label3.Visible = true;
            this.tbCustEmail.Visible = true;
            this.tbCustName.Visible = true;
            this.tbPID.Visible = true;
            this.RestartOnLicenseChange = true;
            
            // A negative code only shows a message and keeps all three tabs. Code 1 and code 0
            // remove tabs, and any other positive code changes nothing.
            if (LicResult < 0)
                DisplayLicResult(LicResult);
            else
            {
                if (LicResult == 1)
                {
                    // For code 1 the demo tab goes, the tab control moves down to y 40 and the
                    // form height becomes 365.
                    tabControl1.TabPages.Remove(tpDemoActivation);
                    this.tabControl1.Location = new Point(this.tabControl1.Location.X, 40);
                    this.Size = new Size(this.Size.Width, 365);

                    RestartOnLicenseChange = false;
                }
                else if (LicResult == 0)
                {
                    // The answers pick the tabs. With no internet, only the offline tab is left.
                    // With internet and a purchase, only the online tab is left. With internet and
                    // no purchase, only the demo tab is left and DoDemoActivation runs at once.
                    // Removing a tab that is already gone is harmless.
                    bool IsPurchased, IsInternetPresent;
                    IsPurchased = MessageBox.Show("This Edition of Pretty Good Terminal requires activation.\r\nHave you purchased the software ?", "EASY Product Activation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
                    IsInternetPresent = MessageBox.Show("Do you have INTERNET connectivity from this computer ?", "EASY Product Activation", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;

                    if (!IsInternetPresent)
                    {
                        tabControl1.TabPages.Remove(tpOnlineActivation);
                        tabControl1.TabPages.Remove(tpDemoActivation);
                    }
                    else
                        tabControl1.TabPages.Remove(tpOfflineActivation);

                    if (IsPurchased) //demo activation not is use
                    {
                        tabControl1.TabPages.Remove(tpDemoActivation);
                        label6.Text = "Please log on with your account to the product website, go to \r\n Support/Activation page and follow the instructions there";
                    }
                    else
                    {
                        tabControl1.TabPages.Remove(tpOnlineActivation);
                        if (IsInternetPresent) //activate demo
                            DoDemoActivation();
                        else
                            label6.Text = "Please go to the product website, go to Support/Activation page \r\n and follow the instructions there";
                    }

                }
            }
        }

        void DoDemoActivation()
        {
            // The exception message is kept for the failure box; after an exception, license stays
            // empty.
            string ErrorCaught = "";
            string license= "";
            try
            {
                license = RequestLicence();//no customer name and email
            }
            catch (Exception ex)
            {
                ErrorCaught = ex.Message;
            }
            
            // A non-empty result whose code is not 1 changes no control.
            if (!string.IsNullOrEmpty(license))
            {
                int code = SClass.CheckLicenseResultCode(license);
                if (code == 1)
                {
                    if (SClass.WriteLicenceToFile(license))
                    {
                        // Item 6 of the decoded data is parsed as an Int64 UTC file time to show
                        // the end of validity, so the list needs at least seven items.
                        List<string> decodedData = SClass.GetLicenseDecodedData(SClass.GetLicenceFromFile());
                        btnClose1.Text = "Finish";
                        lblDemoActivationDone.Text = "DEMO license issued, please restart LANBENO. License valid until : " +
                        DateTime.FromFileTimeUtc(Int64.Parse(decodedData[6])).ToLongDateString();
                        lblDemoActivationDone.ForeColor = Color.Green;
                    }
                    else
                    {
                        MessageBox.Show("Could not save license file. You many need to turn User Account Control off.", "Licensing failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        lblDemoActivationDone.Text = "Activation failed";
                        lblDemoActivationDone.ForeColor = Color.Red;
                    }
                }
            }
            else
            {
                MessageBox.Show("The license request was not successful The error is : " + ErrorCaught, "Licensing failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                lblDemoActivationDone.Text = "The online activation has failed. Press the button below to retry...";
                // The retry button calls DoDemoActivation again through
                // btnRetryDemoActivation_Click.
                btnRetryDemoActivation.Visible = true;
            }
            
        }

        /// <summary>
        /// Polls every 20 ms on the worker thread. The wait window is created only after 500 ms, so
        /// a fast server reply shows no window. DoEvents pumps messages for the window made on this
        /// thread.
        /// </summary>
        void DoWorkAnimation(object sender, DoWorkEventArgs e)
        {
            WorkInProgressAnimation waip=null;
            DateTime 
                dtStop;
            dtStop = DateTime.Now;
            while (true)
            {
                System.Threading.Thread.Sleep(20);

                if ((DateTime.Now - dtStop).TotalMilliseconds > 500)
                {
                    if (waip == null)
                    {
                        waip = new WorkInProgressAnimation("Contacting activation server...", "Please wait", false);
                        waip.Show();
                    }
                }

                Application.DoEvents();
                // Checked on each pass, so the window closes within about one 20 ms sleep of
                // CancelAsync.
                if (_workInProgress.CancellationPending)
                {
                    if (waip != null) waip.Close();
                    return;
                }
            }
        }
    

        void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The empty defaults are what the demo path sends. The reference ID is always taken from
        /// SClass, not from the caller.
        /// </summary>
        string RequestLicence(string CustName="", string CustEmail="", string PurchaseID="")
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a new
            // call needs the previous loop to have seen its cancellation and returned.
            _workInProgress.RunWorkerAsync();
            try
            {

                using (LANBENO.LicSvr.LicensesSoapClient LicenseRequest = new LANBENO.LicSvr.LicensesSoapClient())
                {
                    string retVal = LicenseRequest.GetLicenseEx(CustName, CustEmail, PurchaseID, SClass.GetReferenceID());
                    return retVal;

                }
            }
            finally
            {
                // Runs on success and on exceptions alike, so the wait window is stopped before
                // any exception reaches the caller.
                _workInProgress.CancelAsync(); //for the wait animation
            }
        }

        private void btnRequest_Click(object sender, EventArgs e)
        {
            string license = string.Empty;
            
            try
            {
                
                license = RequestLicence(tbCustName.Text, tbCustEmail.Text, tbPID.Text); 
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format("Unable to request a license. The following error has occurred : {0}", ex.Message), "Licensing failure", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // When the call threw, license is still empty, so the user sees the warning and then
            // this failure box as well.
            if (license != string.Empty)
            {
                int code = SClass.CheckLicenseResultCode(license);
                if (code == 1)
                {
                    if (SClass.WriteLicenceToFile(license))
                    {
                        btnClose1.Text = "Finish";
                        // RestartOnLicenseChange only changes the wording; in both cases the
                        // license has already been written.
                        if (RestartOnLicenseChange)
                        {
                            
                            MessageBox.Show("The license request was successful. Please press Finish and restart the program.", "License issued", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                            MessageBox.Show("The license request was success.", "License issued", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    }
                    else
                        MessageBox.Show("The license request was not successful", "Licensing failure", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Any code other than 1 goes to DisplayLicResult, which has text only for -1
                    // and -2, and then the dialog closes.
                    DisplayLicResult(code);
                    this.Close();
                }

            }
            else
                MessageBox.Show("The license request was not successful", "License failure", MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        void DisplayLicResult(int LicResult)
        {
            // Values other than -1 and -2, including 0, 1 and other negatives, show nothing.
            switch (LicResult)
            {
                case -1:
                    MessageBox.Show("The provided license is invalid", "Licensing error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    break;
                case -2:
                    {
                        MessageBox.Show("The current license has reached the end of its validity period.", "Licensing error", MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                        break;
                    }


            }
        }

        private void btnActivate_Click(object sender, EventArgs e)
        {
            if (tbLicenseString.Text != string.Empty)
            {
                // The pasted string is checked against the reference ID and the activation ID text
                // before it is written. If the write returns false, no message is shown.
                if (SClass.CheckLicense2(tbLicenseString.Text, SClass.GetReferenceID(), tbPID.Text))
                {
                    if (SClass.WriteLicenceToFile(tbLicenseString.Text))
                    {
                        
                        btnClose2.Text = "Finish";
                        MessageBox.Show("Successfully saved license information. Please press Finish and restart the program.", "License request", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                    MessageBox.Show("Unfortunately, the provided license string dis not valid for this software. Please contact product support if you are sure you copied the correct license string.", "License error", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
                MessageBox.Show("Please provide a valid license string.", "License error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnRetryDemoActivation_Click(object sender, EventArgs e)
        {
            // Repeats the whole demo request, with the same result handling and the same wait
            // animation.
            DoDemoActivation();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

    }
}
