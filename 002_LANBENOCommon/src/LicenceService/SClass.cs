using System;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography;
using System.Management;
using System.Windows.Forms;
using System.IO;
using System.Xml;
using System.Diagnostics;
using System.Reflection;
using Trinet.Core.IO.Ntfs;

namespace LicenceService
{


    /// <summary>
    /// Creates, stores and checks machine bound licences.
    /// </summary>
    public sealed class SClass
    {
        /// <summary>
        /// Encode a string to be transferred
        /// </summary>
        internal static string EncodeString(string StrToEncode, string Password, ICryptoTransform Encryptor = null)
        {
            // A supplied Encryptor takes precedence, and Password is then ignored.
            if (Encryptor == null) Encryptor = GetEncryptor(Password);
            // Text is encrypted as UTF-16 bytes. A 5-character string becomes 10 bytes, padded to
            // one 16-byte block, giving 24 Base64 characters.
            byte[] toEncodeAsBytes = System.Text.Encoding.Unicode.GetBytes(StrToEncode);

            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, Encryptor, CryptoStreamMode.Write);
            cs.Write(toEncodeAsBytes, 0, toEncodeAsBytes.Length);
            // Without FlushFinalBlock the padded last block would be missing from ms.
            cs.FlushFinalBlock();
            byte[] ciphertextAsBytes = ms.ToArray();
            ms.Close();
            cs.Close();
            string strResult = System.Convert.ToBase64String(ciphertextAsBytes);
            return strResult;
        }



        /// <summary>
        /// Decode string previously encoded with EncodeString
        /// </summary>
        internal static string DecodeString(string StrToDecode, string Password, ICryptoTransform Decryptor = null)
        {
            // Empty input returns "" without decrypting. Null input reaches FromBase64String and
            // throws, which lands in the catch.
            string strResult = "";
            try
            {
                if (StrToDecode != String.Empty)
                {
                    byte[] toDecodeAsBytes = System.Convert.FromBase64String(StrToDecode);
                    MemoryStream ms = new MemoryStream(toDecodeAsBytes);

                    if (Decryptor == null) Decryptor = GetDecryptor(Password);
                    CryptoStream cs = new CryptoStream(ms, Decryptor, CryptoStreamMode.Read);
                    // Ciphertext length is enough room, because the plaintext is never longer than
                    // its padded ciphertext.
                    byte[] bRead = new byte[toDecodeAsBytes.Length];

                    int iRead = cs.Read(bRead, 0, bRead.Length);
                    ms.Close();
                    cs.Close();
                    strResult = System.Text.Encoding.Unicode.GetString(bRead, 0, iRead);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format("Unfortunately a cryptographic error occurred : {0}. Application will be terminated.", e.Message), "",
                               MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Exit does not stop this call, so the caller still receives "".
                Application.Exit();
            }
            return strResult;
        }

        /// <summary>
        /// Builds the key text by lowering each table character by one code unit.
        /// </summary>
        protected internal static string GetPassword()
        {
            char p;
            char[] s = new char[] { 'Q', 'm', 'b', 'd', 'f', 'i', 'p', 'm', 'e', 'f', 's' };
            string result = "";
            for (int i = 0; i < s.Length; i++)
            {
                p = s[i];
                result = result + (char)((byte)p - 1);
            }
            return result;
        }


        private static string GetComputerName()
        {
            return SystemInformation.ComputerName;
        }

        private static string GetVolumeSerial(string strDriveLetter)
        {
            string sResult = "UnknownVolumeSerial";
            try
            {
                // Null or empty defaults to drive C. For example, "D" queries deviceid "D:".
                if ((strDriveLetter == "") || (strDriveLetter == null)) strDriveLetter = "C";
                ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"" + strDriveLetter + ":\"");
                if (disk != null)
                {
                    disk.Get();
                    sResult = disk["VolumeSerialNumber"].ToString();
                }
            }
            catch
            {
            }
            // Any WMI failure leaves "UnknownVolumeSerial", so the reference ID still has a value
            // in this field.
            return sResult;
        }

        private static string GetCPUId()
        {
            string sResult = string.Empty;
            try
            {
                string ss = string.Empty;
                ManagementClass mc = new ManagementClass("Win32_Processor");
                if (mc != null)
                {
                    ManagementObjectCollection moc = mc.GetInstances();
                    if (moc != null)
                    {
                        foreach (ManagementObject mo in moc)
                        {
                            // Processor IDs are concatenated in enumeration order. A failure on
                            // any processor, including a null ProcessorId, replaces the whole
                            // value with "UnknownCPUID".
                            sResult += mo.Properties["ProcessorId"].Value.ToString();
                        }
                    }
                }
            }
            catch
            {
                sResult = "UnknownCPUID";
            }
            return sResult;
        }

        /// <summary>
        /// TimeLimit is compared with DateTime.Now.ToFileTimeUtc(), so it is a file time in 100-ns
        /// units since 1601 UTC. 0 or a negative value means no expiry. Element names must match
        /// the XPaths used by the checks and by GetLicenseDecodedData.
        /// </summary>
        public static string GenerateLicenseStr(string RefId, long TimeLimit, string CustName, string CustEmail, string PurchaseID)
        {
            string sLimit = "<TimeLimit>" + TimeLimit.ToString() + "</TimeLimit>";
            string sRef = "<RefId><![CDATA[" + RefId + "]]></RefId>";
            string sName = "<CustName><![CDATA[" + CustName + "]]></CustName>";
            string sEmail = "<CustEmail><![CDATA[" + CustEmail + "]]></CustEmail>";
            string sPID = "<PurchaseID><![CDATA[" + PurchaseID + "]]></PurchaseID>";
            return EncodeString("<Security>" + sLimit + sRef + sName + sEmail + sPID + "</Security>");
        }


        public static string GetLicenceFromFile()
        {
            // The licence lives in the "LicenseStream" alternate data stream of Licensing.dll next
            // to the executable.
            string FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Licensing.dll";
            return GetLicenceFromFile(FileName);
        }

        /// <summary>
        /// Returns "" when the file is missing, the stream is absent or reading fails. No exception
        /// leaves this method.
        /// </summary>
        public static string GetLicenceFromFile(string FileName)
        {
            string Result = "";
            try
            {
                // Perform initial check to see if file exists
                using (FileStream ts = new FileStream(FileName, FileMode.Open))
                {
                    StreamReader sr = null;
                    try
                    {
                        FileInfo entryAssemblyFileInfo = new FileInfo(FileName);
                        if (FileSystem.AlternateDataStreamExists(entryAssemblyFileInfo, "LicenseStream"))
                        {
                            Trinet.Core.IO.Ntfs.AlternateDataStreamInfo licenseStream = FileSystem.GetAlternateDataStream(entryAssemblyFileInfo, "LicenseStream", FileMode.Open);
                            sr = new StreamReader(licenseStream.OpenRead());
                            if (sr != null)
                            {
                                Result = sr.ReadToEnd();
                                sr.Close();
                            }
                        }
                    }
                    catch
                    {
                        sr = null;
                    }
                    ts.Close();
                }
            }
            catch 
            { 
            }
            return Result;
        }

        /// <summary>
        /// Returns true whenever nothing throws, including the fallback path below. A missing
        /// Licensing.dll shows a message and returns false.
        /// </summary>
        public static bool WriteLicenceToFile(string LicStr)
        {
            bool res = false;

            string FileName = Path.GetDirectoryName(Application.ExecutablePath) + "\\Licensing.dll";
            try
            {
                using (FileStream ts = new FileStream(FileName, FileMode.Open))
                {


                    StreamWriter licenseStreamWriter = null;
                    try
                    {
                        FileInfo entryAssemblyFileInfo = new FileInfo(FileName);
                        // FileMode.Create replaces any earlier licence in the stream.
                        var licenseStream = FileSystem.GetAlternateDataStream(entryAssemblyFileInfo, "LicenseStream", FileMode.Create);
                        licenseStreamWriter = new StreamWriter(licenseStream.OpenWrite());
                    }
                    catch
                    {
                        licenseStreamWriter = null;
                    }


                    StreamWriter sw = new StreamWriter(ts);
                    if (licenseStreamWriter != null)
                    {
                        licenseStreamWriter.Write(LicStr);
                    }
                    else
                    {
                        // Fallback when the stream cannot be created. This writes LicStr into the
                        // start of Licensing.dll itself, over its first bytes.
                        sw.Write(LicStr);
                    }
                    if (licenseStreamWriter != null) licenseStreamWriter.Close();
                    // Closing sw also closes ts, so the stream writer is closed first.
                    sw.Close();
                }
                res = true;
            }
            catch (Exception e)
            {
                MessageBox.Show(String.Format("Error writing licnese information : {0}", e.Message), "I/O error",
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return res;
        }

        public static bool CheckLicense(string LicenseStr)
        {
            return CheckLicense(LicenseStr, GetReferenceID());
        }

        /// <summary>
        /// True only when the decoded RefId equals RefId, the time limit has not passed (equality
        /// still counts as valid), and PurchaseID equals ActivationID. Through the one-argument
        /// overload, PurchaseID must be empty. A missing element, malformed XML or a non-numeric
        /// TimeLimit throws to the caller.
        /// </summary>
        public static bool CheckLicense(string LicenseStr, string RefId, string ActivationID = "")
        {
            bool Result = false;

            string RefIdDecoded = DecodeString(LicenseStr, null);
            if (RefIdDecoded != String.Empty)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // A null resolver keeps LoadXml from fetching external DTDs or entities.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RefIdDecoded);

                long TimeLimitnanos = 0;
                string sLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                if (sLimit.Length > 0) TimeLimitnanos = long.Parse(sLimit);

                string pid = xmlDoc.SelectSingleNode("Security/PurchaseID").InnerText;
                string sRefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                // The values compared are encrypted strings. Encryption here uses a fixed key and
                // IV, so equal inputs always give equal output.
                Result = RefId == sRefId;

                if (Result)
                {
                    if (TimeLimitnanos > 0)
                        Result = (DateTime.Now.ToFileTimeUtc() <= TimeLimitnanos);

                    if (Result) Result = pid == ActivationID;
                }
            }
            return Result;
        }

        public static bool CheckLicense2(string LicenseStr)
        {
            return CheckLicense2(LicenseStr, GetReferenceID());
        }

        /// <summary>
        /// Performs the same checks as CheckLicense.
        /// </summary>
        public static bool CheckLicense2(string LicenseStr, string RefId, string ActivationID = "")
        {
            bool Result = false;

            string RefIdDecoded = DecodeString(LicenseStr, null);
            if (RefIdDecoded != String.Empty)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RefIdDecoded);

                long TimeLimitnanos = 0;
                string sLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                if (sLimit.Length > 0) TimeLimitnanos = long.Parse(sLimit);

                string pid = xmlDoc.SelectSingleNode("Security/PurchaseID").InnerText;
                string sRefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                Result = RefId == sRefId;

                if (Result)
                {
                    if (TimeLimitnanos > 0)
                        Result = (DateTime.Now.ToFileTimeUtc() <= TimeLimitnanos);

                    if (Result) Result = pid == ActivationID;
                }
            }
            return Result;
        }

        public static bool CheckLicense3(string LicenseStr)
        {
            return CheckLicense3(LicenseStr, GetReferenceID());
        }

        /// <summary>
        /// Performs the same checks as CheckLicense.
        /// </summary>
        public static bool CheckLicense3(string LicenseStr, string RefId, string ActivationID = "")
        {
            bool Result = false;

            string RefIdDecoded = DecodeString(LicenseStr, null);
            if (RefIdDecoded != String.Empty)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RefIdDecoded);

                long TimeLimitnanos = 0;
                string sLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                if (sLimit.Length > 0) TimeLimitnanos = long.Parse(sLimit);

                string pid = xmlDoc.SelectSingleNode("Security/PurchaseID").InnerText;
                string sRefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                Result = RefId == sRefId;

                if (Result)
                {
                    if (TimeLimitnanos > 0)
                        Result = (DateTime.Now.ToFileTimeUtc() <= TimeLimitnanos);

                    if (Result) Result = pid == ActivationID;
                }
            }
            return Result;
        }

        public static bool CheckLicense4(string LicenseStr)
        {
            return CheckLicense4(LicenseStr, GetReferenceID());
        }

        /// <summary>
        /// Performs the same checks as CheckLicense.
        /// </summary>
        public static bool CheckLicense4(string LicenseStr, string RefId, string ActivationID = "")
        {
            bool Result = false;

            string RefIdDecoded = DecodeString(LicenseStr, null);
            if (RefIdDecoded != String.Empty)
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(RefIdDecoded);

                long TimeLimitnanos = 0;
                string sLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                if (sLimit.Length > 0) TimeLimitnanos = long.Parse(sLimit);

                string pid = xmlDoc.SelectSingleNode("Security/PurchaseID").InnerText;
                string sRefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                Result = RefId == sRefId;

                if (Result)
                {
                    if (TimeLimitnanos > 0)
                        Result = (DateTime.Now.ToFileTimeUtc() <= TimeLimitnanos);

                    if (Result) Result = pid == ActivationID;
                }
            }
            return Result;
        }


        public static int CheckLicenseResultCode(string LicenseStr)
        {
            return CheckLicenseResultCode(LicenseStr, GetReferenceID());
        }

        /// <summary>
        /// Returns 0 for an empty decode or any exception, 1 when valid, -1 on a RefId mismatch and
        /// -2 when expired. -2 overrides -1. PurchaseID is not checked here.
        /// </summary>
        public static int CheckLicenseResultCode(string LicenseStr, string RefId)
        {
            int Result = 0;

            try
            {
                // DecodeString handles its own errors by exiting the application, so those errors
                // never reach this catch.
                string RefIdDecoded = DecodeString(LicenseStr, null);
                if (RefIdDecoded != String.Empty)
                {
                    XmlDocument xmlDoc = new XmlDocument();
                    xmlDoc.XmlResolver = null;
                    xmlDoc.LoadXml(RefIdDecoded);

                    long TimeLimitnanos = 0;
                    string sLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                    if (sLimit.Length > 0) TimeLimitnanos = long.Parse(sLimit);

                    string sRefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                    Result = 1;
                    if (RefId != sRefId) Result = -1;

                    if (TimeLimitnanos > 0)
                    {
                        if (DateTime.Now.ToFileTimeUtc() > TimeLimitnanos)
                            Result = -2;
                    }
                }
            }
            catch (Exception e)
            {
                Debug.WriteLine("Error checking license : " + e.Message);
            }
            return Result;
        }


        /// <summary>
        /// Null Password throws on Password.Length, because only an empty string falls back to
        /// GetPassword.
        /// </summary>
        public static ICryptoTransform GetEncryptor(string Password = "")
        {
            if (Password == string.Empty) Password = GetPassword();

            RijndaelManaged cypher = new RijndaelManaged();
            // The salt is the ASCII text of the password length. A 7-character password gives the
            // salt "7".
            byte[] pdbSalt = Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes passhand = new PasswordDeriveBytes(Password, pdbSalt);
            // The key (32 bytes) and IV (16 bytes) come consecutively from one derivation. The
            // decryptor must draw them in the same order.
            return cypher.CreateEncryptor(passhand.GetBytes(32), passhand.GetBytes(16));
        }

        public static ICryptoTransform GetDecryptor(string Password = "")
        {
            if (Password == string.Empty) Password = GetPassword();

            byte[] pdbSalt = Encoding.ASCII.GetBytes(Password.Length.ToString());
            PasswordDeriveBytes passhand = new PasswordDeriveBytes(Password, pdbSalt);
            RijndaelManaged cypher = new RijndaelManaged();
            return cypher.CreateDecryptor(passhand.GetBytes(32), passhand.GetBytes(16));
        }


        /// <summary>
        /// Encode a string to be transferred
        /// </summary>
        public static string EncodeString(string StrToEncode, ICryptoTransform Encryptor = null)
        {
            return EncodeString(StrToEncode, GetPassword(), Encryptor);
        }

        /// <summary>
        /// Decode string previously encoded with EncodeString
        /// </summary>
        public static string DecodeString(string StrToDecode, ICryptoTransform Decryptor = null)
        {
            return DecodeString(StrToDecode, GetPassword(), Decryptor);
        }

        /// <summary>
        /// Check if string is in base64 format
        /// </summary>
        public static bool IsBase64String(string str)
        {
            // Checks Base64 format only. Null also returns false.
            try
            {
                byte[] base64Bytes = System.Convert.FromBase64String(str);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns "" if anything fails, for example when there is no entry assembly.
        /// </summary>
        public static string GetReferenceID()
        {
            try
            {
                return GetReferenceID(Application.ExecutablePath, GetEntryAssemblyVersionString());
            }
            catch (Exception)
            {
                return "";
            }

        }

        /// <summary>
        /// Fields are file name; version; volume serial of C; computer name; CPU IDs; entry
        /// assembly GUID, all joined by ';' and then encrypted. The GUID always comes from the
        /// entry assembly, whatever ApplicationFileName names.
        /// </summary>
        public static string GetReferenceID(string ApplicationFileName, string AppVersion)
        {
            return EncodeString(
                            Path.GetFileName(ApplicationFileName)
                             + ";" + AppVersion
                             + ";" + GetVolumeSerial("")
                             + ";" + GetComputerName()
                             + ";" + GetCPUId()
                             + ";" + GetProductGUIDString(Assembly.GetEntryAssembly())
                             );

        }

        public static string GetEntryAssemblyVersionString()
        {
            return Assembly.GetEntryAssembly().GetName().Version.ToString();
        }

        public static string GetEntryAssamblyProductGUIDString()
        {
            object[] objectAttributes = Assembly.GetEntryAssembly().GetCustomAttributes(typeof (System.Runtime.InteropServices.GuidAttribute), false);
            if (objectAttributes.Length > 0)
            {
                return ((System.Runtime.InteropServices.GuidAttribute) objectAttributes[0]).Value;
            }
            // Returns "" when the assembly has no GuidAttribute.
            return string.Empty;
        }

        public static string GetProductGUIDString(Assembly assembly)
        {
            object[] objectAttributes = assembly.GetCustomAttributes(typeof(System.Runtime.InteropServices.GuidAttribute), false);
            if (objectAttributes.Length > 0)
            {
                return ((System.Runtime.InteropServices.GuidAttribute)objectAttributes[0]).Value;
            }
            return string.Empty;
        }
        /// <summary>
        /// Fields come back in GetReferenceID order. A ';' inside any field shifts later indexes,
        /// and an empty decode gives one "" entry.
        /// </summary>
        public static List<string> GetReferenceIDDecodedData(string RefId)
        {
            string[] s = DecodeString(RefId, null).Split(new char[] { ';' });
            List<string> l = new List<string>();
            for (int i = 0; i < s.Length; i++) l.Add(s[i]);
            return l;
        }

        /// <summary>
        /// Returns the reference fields followed by TimeLimit, CustName, CustEmail and PurchaseID.
        /// With six reference fields, TimeLimit sits at index 6. Any failure gives an empty list.
        /// </summary>
        public static List<string> GetLicenseDecodedData(string LicenseStr)
        {
            try
            {
                string res = DecodeString(LicenseStr, null);

                // Parse XML doc
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(res);

                string sTimeLimit = xmlDoc.SelectSingleNode("Security/TimeLimit").InnerText;
                string RefId = xmlDoc.SelectSingleNode("Security/RefId").InnerText;
                string CustName = xmlDoc.SelectSingleNode("Security/CustName").InnerText;
                string CustEmail = xmlDoc.SelectSingleNode("Security/CustEmail").InnerText;
                string PurchaseID = xmlDoc.SelectSingleNode("Security/PurchaseID").InnerText;

                List<string> l = GetReferenceIDDecodedData(RefId);
                l.Add(sTimeLimit);
                l.Add(CustName);
                l.Add(CustEmail);
                l.Add(PurchaseID);
                return l;
            }
            catch
            {
                return new List<string>();
            }

        }
    }
}
