/*
 * Preference holders that the services, tabs and dialogs keep; the first commit reads none of
 * their members yet.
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
