// Stand-in for the DeviceId.Windows package, which the package registry does not serve.
// It holds only what the desktop program's MachineIdGenerator calls: OnWindows, AddWindowsDeviceId
// and AddMachineGuid. On Windows they read the two registry values their names describe; on any
// other system OnWindows adds nothing, so the id is built from no components.
using System;
using System.Runtime.InteropServices;
using DeviceId.Components;
using Microsoft.Win32;

namespace DeviceId
{
    public static class WindowsDeviceIdBuilderExtensions
    {
        public static DeviceIdBuilder OnWindows(this DeviceIdBuilder builder, Action<WindowsDeviceIdBuilder> windowsBuilder)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                windowsBuilder(new WindowsDeviceIdBuilder(builder));
            return builder;
        }
    }

    public class WindowsDeviceIdBuilder
    {
        private readonly DeviceIdBuilder _builder;

        internal WindowsDeviceIdBuilder(DeviceIdBuilder builder) => _builder = builder;

        public WindowsDeviceIdBuilder AddWindowsDeviceId() =>
            AddRegistryValue("WindowsDeviceId", @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\SQMClient", "MachineId");

        public WindowsDeviceIdBuilder AddMachineGuid() =>
            AddRegistryValue("MachineGuid", @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography", "MachineGuid");

        private WindowsDeviceIdBuilder AddRegistryValue(string name, string key, string valueName)
        {
            _builder.AddComponent(name, new DeviceIdComponent(() => Registry.GetValue(key, valueName, null)?.ToString()));
            return this;
        }
    }
}
