/*
 * Holds an offline license as fifteen numbered segment strings plus one further string property,
 * read from a file that is kept encrypted on disk.
 */
using Desk.Essentials;
using System;

namespace desk.LicensingSystem.Core.Models
{
    [Serializable]
    public class OfflineLicense
    {
        public string LicenseSegment01 { get; set; }

        public string LicenseSegment02 { get; set; }

        public string LicenseSegment03 { get; set; }

        public string LicenseSegment04 { get; set; }

        public string LicenseSegment05 { get; set; }

        public string LicenseSegment06 { get; set; }

        public string LicenseSegment07 { get; set; }

        public string LicenseSegment08 { get; set; }

        public string LicenseSegment09 { get; set; }

        public string LicenseSegment10 { get; set; }

        public string LicenseSegment11 { get; set; }

        public string LicenseSegment12 { get; set; }

        public string LicenseSegment13 { get; set; }

        public string LicenseSegment14 { get; set; }

        public string LicenseSegment15 { get; set; }

        public string F1840JJOJ109340ß9812 { get; set; }

        /// <summary>
        /// DecryptFile runs on the path, and the file is then read as JSON. EncryptFile is called
        /// in the finally block, so it runs whether reading succeeds or throws. If DecryptFile
        /// itself throws, the inner try is never entered and EncryptFile is not called. The catch
        /// blocks rethrow the original exception unchanged. Only code in the same assembly can call
        /// this method.
        /// </summary>
        internal static OfflineLicense LoadEncrypted(string path)
        {
            try
            {
                path.DecryptFile();
                try
                {
                    return path.DeserializeFileJson<OfflineLicense>();
                }
                catch (Exception)
                {
                    throw;
                }
                finally
                {
                    path.EncryptFile();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
