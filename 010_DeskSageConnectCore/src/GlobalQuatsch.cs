using System.Drawing;
namespace Desk.SageConnect.Core
{
    /// <summary>
    /// Holds one process-wide image in a static property; it stays null until something assigns it.
    /// </summary>
    public class GlobalQuatsch
    {
        /// <summary>
        /// Mein persönliches Schatzkestchen.
        /// </summary>
        public static Image Unicorn { get; set; }
    }
}
