/*
 * Tethering parts that TetheringDialog keeps; the first commit calls none of their members yet.
 */
namespace NorbeRo.Utils.Wifi
{
    public class ICSManager
    {
    }

    public interface ITetheringManager
    {
    }

    public class ProxyTethering
    {
    }
}
