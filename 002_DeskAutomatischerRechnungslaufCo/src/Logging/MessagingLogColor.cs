/*
 * Sixteen colors for messaging-log output, named and ordered like System.ConsoleColor, so Black is
 * zero and White is fifteen.
 */
namespace Desk.AutomatischerRechnungslauf.Core.Logging
{
    public enum MessagingLogColor
    {
        Black,
        DarkBlue,
        DarkGreen,
        DarkCyan,
        DarkRed,
        DarkMagenta,
        DarkYellow,
        Gray,
        DarkGray,
        Blue,
        Green,
        Cyan,
        Red,
        Magenta,
        Yellow,
        White
    }
}
