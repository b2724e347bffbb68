using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;


namespace ElteVex
{
    public class Tools
    {
        #region Constant
        public const double WINDOWS_10 = 10.0;
        public const double WINDOWS_8_1 = 6.3;
        public const double WINDOWS_8_0 = 6.2;
        public const double WINDOWS_SERVER_2012 = 6.15;
        public const double WINDOWS_7 = 6.1;
        public const double WINDOWS_SERVER_2008_R2 = 6.05;
        public const double WINDOWS_VISTA = 6.0;
        #endregion

        #region _EXTERN_DLLIMPORT
        /// <summary>
        /// Loads the specified module into the address space of the calling process. The specified module 
        /// may cause other modules to be loaded. 
        /// </summary>
        /// <param name="dllToLoad">Absolute path to the dll</param>		
        /// <returns>If the function succeeds, the return value is a handle to the module</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);


        /// <summary>
        /// Retrieves the address of an exported function or variable from the specified dynamic-link library (DLL).
        /// </summary>
        /// <param name="hModule">A handle to the DLL module that contains the function or variable. The 
        /// LoadLibrary or GetModuleHandle function returns this handle.</param>
        /// <param name="procedureName">Function name</param>		
        /// <returns>If the function succeeds, the return value is the address of the exported function or 
        /// variable</returns>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

        [DllImport("kernel32.dll")]
        private static extern bool FreeLibrary(IntPtr hModule);

        [DllImport(@"\InstallShield\FilterDriver\AsFilterDriver.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern double GetOsVersion();
        #endregion

        private delegate bool AsUnZipDelegate(string strZipPath, string strTargetDir);

        private static Tools m_instance = null;

        /// <summary>
        /// Singleton
        /// </summary>
        /// <returns></returns>
        public static Tools getInstance()
        {
            if (m_instance == null)
            {
                m_instance = new Tools();
            }
            return m_instance;
        }


        /// <summary>
        /// Convert Bit string to Byte array
        /// </summary>
        /// <param name="bitString"></param>
        /// <returns></returns>
        public byte[] GetBytes(string bitString)
        {
            byte[] tmpBytes = Enumerable.Range(0, bitString.Length / 8).
                Select(pos => Convert.ToByte(
                    bitString.Substring(pos * 8, 8),
                    2)
                ).ToArray();
            List<byte> retBytes = new List<byte>();
            for (int i = tmpBytes.Length - 1; i >= 0; i--)
            {
                retBytes.Add(tmpBytes[i]);
            }
            return retBytes.ToArray();
        }


        /// <summary>
        /// Convert Bit array to Bit string
        /// </summary>
        /// <param name="bits"></param>
        /// <returns></returns>
        public string ToBitString(BitArray bits)
        {
            StringBuilder strBuilder = new StringBuilder();
            for (int i = bits.Count - 1; i >= 0; i--)
            {
                char strChar = bits[i] ? '1' : '0';
                strBuilder.Append(strChar);
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Convert Hex string to Int
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int HexStringToInt(string value)
        {
            if (value.ToUpper().StartsWith("0X"))
            {
                value = value.Substring(2);
            }
            return int.Parse(value, NumberStyles.HexNumber);
        }

        /// <summary>
        /// Convet byte array to string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public string BytesToString(byte[] bytes)
        {
            string strReturn = String.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; ++i)
                    sb.Append(bytes[i].ToString());

                strReturn = sb.ToString();
            }

            return strReturn;
        }


        /// <summary>
        /// Convert Int to Hex string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string IntToHexString(int value)
        {
            return "0x" + string.Format("{0:X}", value);
        }

        /// <summary>
        /// unZip
        /// </summary>
        /// <param name="strZipPath"></param>
        /// <param name="strTargetDir"></param>
        /// <returns></returns>
        public bool unzip(string strZipPath, string strTargetDir)
        {
            IntPtr lib = LoadLibrary("AsZip.dll");
            try
            {
                IntPtr addr = GetProcAddress(lib, "AsUnZip");
                AsUnZipDelegate func = (AsUnZipDelegate)Marshal.GetDelegateForFunctionPointer(addr, typeof(AsUnZipDelegate));
                return func(strZipPath, strTargetDir);
            }
            finally
            {
                FreeLibrary(lib);
            }
        }
        

        public double GetWinOsVersion()
        {
            return GetOsVersion();
        }


    }
}
