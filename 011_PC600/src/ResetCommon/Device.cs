/*
 * Forces a reboot of a Windows CE device through coredll.dll. SoftReset first requests the Reset
 * power state with the force option. If that call returns anything other than ERROR_SUCCESS, it
 * falls back to the HAL reboot IOCTL. Only when that also fails does it throw a Win32Exception
 * built from the last error, which SetLastError on both imports makes available.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ResetCommon
{
    public class Device
    {
        private const int POWER_FORCE = 0x00001000;
        private const int ERROR_SUCCESS = 0;
        private const int IOCTL_HAL_REBOOT = 0x101003c;

        [DllImport("coredll.dll", EntryPoint = "SetSystemPowerState", SetLastError = true)]
        private extern static int SetSystemPowerState(IntPtr psState, PowerStateFlags flags, uint Options);

        [DllImport("coredll.dll", EntryPoint = "KernelIoControl", SetLastError = true)]
        private extern static bool KernelIoControl(
            int dwIoControlCode,
            IntPtr inBuf,
            int inBufSize,
            IntPtr outBuf,
            int outBufSize,
            ref int bytesReturned);

        public static void SoftReset()
        {
            // A return of ERROR_SUCCESS (0) means the reset request was accepted and no fallback
            // is tried.
            int iError = (SetSystemPowerState(IntPtr.Zero, PowerStateFlags.Reset, POWER_FORCE));

            // device will not reset without a reboot
            if (iError != ERROR_SUCCESS)
            {
                Int32 bytesReturned = 0;

                // in some cases this will never return
                if (!KernelIoControl(IOCTL_HAL_REBOOT, IntPtr.Zero, 0, IntPtr.Zero, 0, ref bytesReturned))
                {
                    throw new Win32Exception(Marshal.GetLastWin32Error());
                }
            }
        }

        /// <summary>
        /// Flag values passed to SetSystemPowerState; only Reset is used here.
        /// </summary>
        [Flags]
        enum PowerStateFlags
        {
            On = 0x00010000,
            Off = 0x00020000,
            CriticalOff = 0x00040000,
            Boot = 0x00080000,
            Idle = 0x00100000,
            Suspend = 0x00200000,
            Reset = 0x00800000,
            PasswordProtected = 0x10000000,
        }
    }
}
