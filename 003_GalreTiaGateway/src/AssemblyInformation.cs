namespace GalreTia.Gateway {
    /// <summary>
    /// Shared company and version constants for the assembly attributes.
    /// </summary>
    static class AssemblyInformation {
        public const string COMPANY = "GalreTia";
        public const string COPYRIGHT = "Copyright © GalreTia. All rights reserved.";

        public const string MAJOR = "2";
        public const string MINOR = "8";
    }
}
