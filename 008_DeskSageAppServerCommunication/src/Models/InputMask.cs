/*
 * Input mask sent inside DataClassIn: AutoComplete sends a default instance, while
 * GetNextFreeNumber sets PresetNewEntry to "*".
 */
namespace Desk.Sage.AppServer.Communication.Models
{
    public class InputMask
    {
        #region Constructor

        /// <summary>
        /// Expression and LowerBound start as empty strings and UseAutoPreset as true; every other
        /// string property stays null and is sent as null.
        /// </summary>
        public InputMask()
        {
            UseAutoPreset = true;
            Expression = string.Empty;
            LowerBound = string.Empty;
        }

        #endregion

        #region Properties

        public string Mask { get; set; }

        public string Expression { get; set; }

        public string Presets { get; set; }

        public string PresetNewEntry { get; set; }

        public object PresetsInputToken { get; set; }

        public bool UseAutoPreset { get; set; }

        public string Shortcuts { get; set; }

        public object ShortcutsInputToken { get; set; }

        public string UpperBound { get; set; }

        public string LowerBound { get; set; }

        #endregion
    }
}
