// Stands in for the PdfPrintingNet printer library: it keeps the print settings and the files it is given; no printer is driven.
using System.Collections.Generic;
using System.IO;

namespace PdfPrintingNet
{
    public class PdfPrint
    {
        public PdfPrint(string companyName, string licenseKey)
        {
            CompanyName = companyName;
            LicenseKey = licenseKey;
        }

        public string CompanyName { get; }
        public string LicenseKey { get; }
        public int Copies { get; set; } = 1;
        public string PrinterName { get; set; }
        public bool SettingDialog { get; set; }
        public bool PrintInColor { get; set; }

        /// <summary>The files handed over for printing, in order.</summary>
        public List<string> PrintedFiles { get; } = new List<string>();

        /// <summary>Takes the file for printing; a file that doesn't exist is refused.</summary>
        public void Print(string pdfFile)
        {
            if (!File.Exists(pdfFile)) throw new FileNotFoundException("PDF file not found", pdfFile);
            PrintedFiles.Add(pdfFile);
        }
    }
}
