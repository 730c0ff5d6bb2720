namespace Desk.AutomatischerRechnungslauf.Core.Printing
{
    /// <summary>
    /// A print plugin contract; the printer argument may be left out and then defaults to null.
    /// </summary>
    public interface IPrint
    {
        bool PrintPdf(string path, string printer = null);
    }
}
