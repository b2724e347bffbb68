/*
 * Tools gathers conversion helpers for bit strings, bytes and hex text with thin wrappers over
 * native Windows libraries. A single shared instance is created on first request through
 * getInstance, though the public constructor still allows separate ones. Each native call follows
 * the same steps: load the DLL, look up an export by name, wrap it in a delegate, call it, then
 * free the library. Unzipping and log writing go through this path, while the OS version comes
 * from a function imported statically from a fixed DLL path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Reflection;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Globalization;


namespace ElteVex
{
    public class Tools
    {
        /// <summary>
        /// Version numbers are doubles so they can be ordered; the server entries use in-between
        /// values, such as 6.15 between 6.1 and 6.2.
        /// </summary>
        public const double WINDOWS_10 = 10.0;             // Windows 10.0            Windows 10
        public const double WINDOWS_8_1 = 6.3;             // Windows NT 6.3          Windows 8.1
        public const double WINDOWS_8_0 = 6.2;             // Windows NT 6.2          Windows 8
        public const double WINDOWS_SERVER_2012 = 6.15;    // Microsoft Windows Server 2012
        public const double WINDOWS_7 = 6.1;               // Windows NT 6.1          Windows 7
        public const double WINDOWS_SERVER_2008_R2 = 6.05; // Microsoft Windows Server 2008 R2
        public const double WINDOWS_VISTA = 6.0;           // Windows NT 6.0          Windows Vista

        private delegate bool AsUnZipDelegate(string strZipPath, string strTargetDir);

        static Tools m_instance;

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);
        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);
        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        static extern int WritePrivateProfileString(string section, string key, string val, string filePath);  
        [DllImport(@"\InstallShield\FilterDriver\AsFilterDriver.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetOsVersion")]
        public static extern double GetOsVersion();

        /// <summary>
        /// Holds the most recently loaded VersionHelper.dll module; WriteLogFile overwrites it on
        /// each logging call.
        /// </summary>
        IntPtr handle = IntPtr.Zero;
       
        /// <summary>
        /// Builds the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static Tools getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Tools();
            }
            return m_instance;
        }

        public Tools()
        {
        }


        /// <summary>
        /// Reads each 8-character group as a base-2 byte, then reverses the byte order;
        /// "0000000100000010" parses to [1,2] and returns [2,1]. Characters past the last full
        /// group are dropped, and an empty string yields an empty array.
        /// </summary>
        public byte[] GetBytes(string bitString)
        {
            var byteArray = Enumerable.Range(0, bitString.Length / 8).
              Select(pos => Convert.ToByte(bitString.Substring(pos * 8, 8), 2)).
              ToArray();
            List<byte> reversed = new List<byte>();
            for (int idx = byteArray.Length - 1; idx >= 0; idx--)
            {
                reversed.Add(byteArray[idx]);
            }
            return reversed.ToArray();
           
        }

        /// <summary>
        /// Writes the highest index first, so bit 0 becomes the last character; bits
        /// {true,false,false} give "001". A BitArray built from GetBytes output turns back into the
        /// original string this way.
        /// </summary>
        public string ToBitString(BitArray bits)
        {
            var sb = new StringBuilder();

            for (int i = bits.Count - 1; i >= 0; i--)
            {
                char c = bits[i] ? '1' : '0';
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// An optional 0x or 0X prefix is removed before hex parsing, so "0x1F" gives 31.
        /// "FFFFFFFF" parses to -1.
        /// </summary>
        public int HexStringToInt(string value)
        {
            if (value.ToUpper().StartsWith("0X"))
            {
                value = value.Substring(2);
            }
            return Int32.Parse(value, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Joins the decimal value of each byte with no separator, so {1,23} and {12,3} both give
        /// "123"; null gives an empty string.
        /// </summary>
        public string BytesToString(byte[] bytes)
        {
            string result = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; i++)
                {
                    sb.Append(bytes[i].ToString());
                }
                result = sb.ToString();
            }

            return result;
        }

        
        /// <summary>
        /// Uppercase hex without zero padding: 255 gives "0xFF" and -1 gives "0xFFFFFFFF".
        /// </summary>
        public static string IntToHexString(int value)
        {
            return "0x" + string.Format("{0:X}", value);
        }

        
        
        /// <summary>
        /// Passes both paths to the AsUnZip export of AsZip.dll and returns its result; the finally
        /// block frees the library even if the call throws.
        /// </summary>
        public bool unzip(string strZipPath, string strTargetDir)
        {
            IntPtr hZip = LoadLibrary("AsZip.dll");
            try
            {
                AsUnZipDelegate Unzip = (AsUnZipDelegate)Marshal.GetDelegateForFunctionPointer(
                GetProcAddress(hZip, "AsUnZip"), typeof(AsUnZipDelegate));
                return Unzip(strZipPath, strTargetDir);
            }
            finally
            {
                FreeLibrary(hZip);
            }
        }

        public double GetWinOsVersion()
        {
            return GetOsVersion();
        }
     
       
        private delegate void WriteLog(char[] log);
        /// <summary>
        /// Logging is enabled only when the Config section of Live Update\Config.ini beside the
        /// assembly returns exactly "Y"; the looked-up key name ends in a space, and the default is
        /// "N". When enabled, it records the device name, sends the argument's characters to the
        /// WriteLog export of VersionHelper.dll, and frees the DLL. Any exception is silently
        /// ignored.
        /// </summary>
        public void WriteLogFile(string strZipPath)
        {
            string fullPath = String.Empty;
            StringBuilder writeLogValue = new StringBuilder(512);
            string path = string.Empty;
            path = Path.GetDirectoryName(
                                Assembly.GetExecutingAssembly().Location);
            fullPath = path + "\\Live Update\\Config.ini";
            GetPrivateProfileString("Config", "WriteLog ", "N", writeLogValue, 512, fullPath);
            
            
            if (writeLogValue.ToString() == "Y")
            {
                try
                {
                    WritePrivateProfileString("Device", "Name", "LiveUpdate", fullPath);
                    //load library
                    handle = Tools.LoadLibrary(path + "\\Live Update\\VersionHelper.dll");
                    IntPtr ip = Tools.GetProcAddress(handle, "WriteLog");
                    m_WriteLog = (WriteLog)Marshal.GetDelegateForFunctionPointer(ip, typeof(WriteLog));
                    char[] writetext = new char[strZipPath.Length];
                    writetext = strZipPath.ToCharArray();
                    m_WriteLog(writetext);
                    FreeLibrary(handle);
                }
                catch (System.Exception )
                {
                }
            }
        }
        /// <summary>
        /// Delegate for the WriteLog export, reassigned on each logging call.
        /// </summary>
        private WriteLog m_WriteLog;
    }
}
