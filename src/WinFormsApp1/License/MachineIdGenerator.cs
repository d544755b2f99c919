/*
 * Builds a device identifier from the Windows device ID and machine GUID the first time it is
 * asked for, then returns that cached string for the rest of the process.
 */
using DeviceId;

namespace WinFormsApp1.License
{
    internal class MachineIdGenerator
    {
        private static string? _machineId;

        public static string GetMachineId()
        {
            if (_machineId == null)
            {
                _machineId = new DeviceIdBuilder()
                    .OnWindows(windows => windows.AddWindowsDeviceId().AddMachineGuid())
                    .ToString();
            }

            return _machineId;
        }
    }
}
