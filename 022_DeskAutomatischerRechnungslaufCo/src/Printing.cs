/*
 * Prints a PDF file through the PdfPrintingNet library as one colour copy with no settings dialog,
 * and turns any failure into an exception that names the file and the printer.
 */
using System;
using Desk.AutomatischerRechnungslauf.Core.Printing;
using PdfPrintingNet;

namespace Desk.AutomatischerRechnungslauf.Core.Print
{
    public class Printing : IPrint
    {
        private const string CompanyName = "Example Company";

        private const string LicenseKey = "YOUR_PDFPRINTINGNET_LICENSE_KEY";

        public bool PrintPdf(string path, string printer = null)
        {
            try
            {
                PdfPrint printDocument = new PdfPrint(CompanyName, LicenseKey);
                printDocument.Copies = 1;
                printDocument.PrinterName = printer;
                printDocument.SettingDialog = false;
                printDocument.PrintInColor = true;
                printDocument.Print(path);
                // The method never returns false: it returns true once Print completes, and any
                // error is rethrown instead.
                return true;
            }
            catch (Exception ex)
            {
                // Keeping the library's exception as the inner exception preserves its cause for
                // callers.
                throw new Exception($"Failed to print file ({path}) on printer ({printer})", ex);
            }
        }
    }
}
