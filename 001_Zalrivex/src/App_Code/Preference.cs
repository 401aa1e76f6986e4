namespace App_Code
{
    /// <summary>
    /// A visitor's preferences as the preferences cookie holds them (PreferenceHelper).
    /// </summary>
    public class Preference
    {
        /// <summary>
        /// The chosen culture name, for example "en-GB".
        /// </summary>
        public string Language { get; set; }
    }
}
