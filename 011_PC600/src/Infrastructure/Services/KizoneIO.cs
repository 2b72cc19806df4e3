/*
 * Wraps the native I/O library exioapi.dll for the LEDs, buzzer, relay, backlight and battery
 * voltage. The constructor initializes the library once. If that throws, every output call does
 * nothing and voltage reads return -1. Output calls lock the instance so native calls do not
 * overlap, and the finalizer deinitializes the library.
 */
using System;
using System.Runtime.InteropServices;

namespace PC600.Infrastructure.Services
{
    internal class KizoneIO
    {
        /// <summary>
        /// Output identifiers passed to ExIO_Operate, marshaled as a single byte.
        /// </summary>
        private enum KizoneDigitalOutput : byte
        {
            BlueLED = 0xA0,
            RedLED = 0xA1,
            GreenLED = 0xA2,
            Buzzer = 0xA3,
            Relay = 0xA4,
            Backlight = 0xA5,
        }

        const string KIZONE_IO_DLL = "exioapi.dll";

        /// <summary>
        /// Set only when ExIO_Init returns without throwing; each call checks it before touching
        /// the native library.
        /// </summary>
        bool m_ioInitialized = false;

        #region IMPORTS

        // initialize IO/LED
        [DllImport(KIZONE_IO_DLL, SetLastError = true)]
        private static extern Int32 ExIO_Init();

        // deinitialize
        [DllImport(KIZONE_IO_DLL, SetLastError = true)]
        private static extern Int32 ExIO_DeInit();

        // control IO/LED
        [DllImport(KIZONE_IO_DLL, SetLastError = true)]
        private static extern Int32 ExIO_Operate([MarshalAs(UnmanagedType.U1)]KizoneDigitalOutput type, [MarshalAs(UnmanagedType.U1)]bool state);
            

        // read keypad status
        [DllImport(KIZONE_IO_DLL, SetLastError = true)]
        private static extern Int32 ExIO_GetFactoryStatus(out Byte cKeyStatus);

        /*
         * void Read_BatVoltage(int *batVoltage)
         * 
         * Return value:
			    -1 					: Parameter Error
			    -2					: No this API!!
			    -3					: Read ADC channel Error!!
			    other (ranging 0~5) : Voltage value*100
        */
        [DllImport(KIZONE_IO_DLL, SetLastError = true)]
        private static extern Int32 Read_BatVoltage(out int batVoltage);

        #endregion

        /// <summary>
        /// Cleared after the first MissingMethodException, so later reads skip the native call.
        /// </summary>
        bool m_batteryAPISupported = true;

        public KizoneIO()
        {
            try
            {
                ExIO_Init();
                m_ioInitialized = true;
            }
            catch { }
        }

        ~KizoneIO()
        {
            if (m_ioInitialized)
            {
                ExIO_DeInit();
            }
        }

        public void SetBacklightState(bool on)
        {
            if (m_ioInitialized)
            {
                // KizoneDeviceService locks this same instance for relay and battery calls, so
                // those are serialized with these.
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.Backlight,  on);
                }
            }
        }

        public void GreenLED(bool state)
        {
            if (m_ioInitialized)
            {
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.GreenLED, state);
                }
            }
        }

        public void RedLED(bool state)
        {
            if (m_ioInitialized)
            {
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.RedLED, state);
                }                
            }
        }

        public void BlueLED(bool state)
        {
            if (m_ioInitialized)
            {
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.BlueLED, state);
                }
            }
        }

        public void Buzzer(bool state)
        {
            if (m_ioInitialized)
            {
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.Buzzer, state);
                }
            }
        }

        public void SetRelayState(bool state)
        {
            if (m_ioInitialized)
            {
                lock (this)
                {
                    ExIO_Operate(KizoneDigitalOutput.Relay, state);
                }                
            }
        }

        /// <summary>
        /// The native value is in hundredths of a volt, e.g. 372 becomes 3.72. A negative result
        /// code or a missing entry point yields -1.
        /// </summary>
        public double GetBatteryVoltage()
        {
            if (!m_batteryAPISupported)
            {
                return -1d;
            }

            if (!m_ioInitialized)
            {
                return -1d;
            }

            int voltage;
            try
            {
                int result = Read_BatVoltage(out voltage);
                if (result < 0)
                {
                    return -1d;
                }
            }
            catch (MissingMethodException)
            {
                m_batteryAPISupported = false;
                return -1d;
            }
            return voltage / 100d;
        }
    }
}
