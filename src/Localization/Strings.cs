/*
 * The user-facing texts of the program.
 */
namespace NorbeRo.Localization {
    public static class Strings {
        /// <summary>
        /// Title of both profile list windows, V2RayWindow and SshWindow.
        /// </summary>
        public const string All_Profiles = "All Profiles";
        public const string Reload = "Reload";
        public const string S_Reload_Done = "Reload done";
        public const string Edit = "Edit";
        public const string Remove = "Remove";
        public const string Confirm_Delete_Profile = "Delete profile";
        /// <summary>
        /// Holds one {0} placeholder, so callers must format it with one argument before showing
        /// it; as a const, its value is compiled into each place that uses it.
        /// </summary>
        public const string R_Confirm_Delete_Profile = "Delete the profile {0}?";
        public const string S_Profile_Deleted = "Profile deleted";
        public const string Add_New_Profile = "Add New Profile";
        public const string Share = "Share";
        public const string S_No_Profile_Selected = "No profile selected";
    }
}
