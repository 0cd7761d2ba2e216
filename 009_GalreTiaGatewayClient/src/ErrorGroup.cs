namespace GalreTia.Gateway.Client
{
    /// <summary>
    /// Possible error group
    /// </summary>
    public enum ErrorGroup
    {
        /// <summary>
        /// The only member, so it is also the default value, 0.
        /// </summary>
        Save
    }
}
