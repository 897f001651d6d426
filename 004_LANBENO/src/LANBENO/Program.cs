using System;
using System.Windows.Forms;
using LicenceService;

namespace LANBENO
{
    static class Program
    {
        /// <summary>
        /// Without a valid licence only the activation dialog runs, and the program ends with it;
        /// the dialog asks for a restart after an activation.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            int code = SClass.CheckLicenseResultCode(SClass.GetLicenceFromFile());
            if (code != 1)
                Application.Run(new frmLicenseRequest(code));
            else
                Application.Run(new MainForm());
        }
    }
}
