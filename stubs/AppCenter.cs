// Stand-in for the Microsoft.AppCenter.Crashes package, which no registry here serves. The program
// only names its namespace, so the stand-in holds the one class of that namespace and no service.
namespace Microsoft.AppCenter.Crashes
{
    public static class Crashes
    {
    }
}
