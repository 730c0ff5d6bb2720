// Stands in for the PdfPrintingNet printer library: it keeps the print settings and checks the file it is given; no printer is driven.
using System.IO;

namespace PdfPrintingNet
{
    public class PdfPrint
    {
        public PdfPrint(string companyName, string licenseKey)
        {
        }

        public int Copies { get; set; } = 1;
        public string PrinterName { get; set; }
        public bool SettingDialog { get; set; }
        public bool PrintInColor { get; set; }

        /// <summary>Takes the file for printing; a file that doesn't exist is refused.</summary>
        public void Print(string pdfFile)
        {
            if (!File.Exists(pdfFile)) throw new FileNotFoundException("PDF file not found", pdfFile);
        }
    }
}
