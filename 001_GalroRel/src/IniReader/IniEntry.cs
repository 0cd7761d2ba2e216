namespace GalroRel.IniReader
{
    #region Structs
    /// <summary>
    /// Both fields are null in an unassigned entry.
    /// </summary>
    public struct IniEntry
    {

        // Defines the name and value elements within a section
        public string Value;
        public string Name;

    }
    #endregion

}
