/*
 * Tethering parts that TetheringDialog keeps.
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
