/*
 * Preference holders that the services, tabs and dialogs keep.
 */
namespace NorbeRo.Utils
{
    public class DefaultPreferences
    {
    }

    public class ConfigPreferences
    {
    }
}
