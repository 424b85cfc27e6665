// Stands in for EasyStorage, the save-game library the game used on the Xbox 360:
// the languages the library's storage prompts may be shown in.
using System;

namespace EasyStorage
{
    /// <summary>
    /// The languages the Xbox 360 storage prompts were written in.
    /// </summary>
    public enum Language
    {
        English,
        French,
        German,
        Italian,
        Japanese,
        Spanish
    }

    /// <summary>
    /// Settings shared by every save device.
    /// </summary>
    public static class EasyStorageSettings
    {
        #region Fields

        static Language[] supportedLanguages = { Language.English };

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets the languages the game supports; the storage prompts use one of them.
        /// With a single disk there is nothing to prompt for here, so they are only kept.
        /// </summary>
        public static void SetSupportedLanguages(params Language[] languages)
        {
            supportedLanguages = languages;
        }

        #endregion
    }
}
