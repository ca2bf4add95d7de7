/*
 * Passes one fixed shutdown-script timeout value to the registry helper, then exits.
 */
using FenreTix;

namespace EvveNo
{
    class Program
    {
        static void Main(string[] args)
        {
            FenreTix.Common.RegistryManager.setShutdownScriptTimeout(10800000);
        }
    }
}
