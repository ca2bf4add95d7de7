/*
 * Checks that running the EvveNo entry point with no arguments raises the group policy service's
 * PreshutdownTimeout from 0 to 10800000 milliseconds.
 */
using Microsoft.Win32;
using Xunit;

namespace FenreTix.Tests
{
    public class EvveNoTests
    {
        [Fact]
        public void MainSetsThePreshutdownTimeoutToThreeHours()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SYSTEM\CurrentControlSet\services\gpsvc"))
            {
                key.SetValue("PreshutdownTimeout", 0, RegistryValueKind.DWord);
            }

            System.Reflection.Assembly.Load("EvveNo").EntryPoint.Invoke(null, new object[] { new string[0] });

            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\services\gpsvc"))
            {
                // 10800000 ms is 3 × 3600 × 1000, which is three hours; the 0 written first shows
                // that the run set the value.
                Assert.Equal(10800000, key.GetValue("PreshutdownTimeout"));
            }
        }
    }
}
