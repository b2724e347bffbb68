using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace ElteVex
{
    public class Tools
    {
        private static Tools m_instance;

        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllToLoad);

        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);       

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        /// <summary>
        /// This delegate is used to unpack the zip file .
        /// </summary>
        /// <param name="strZipPath"></param>
        /// <param name="strTargetDir"></param>
        /// <returns></returns>
        private delegate bool AsUnZipDelegate(string strZipPath, string strTargetDir);

        #region tools
        /// <summary>
        /// get singleton instance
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
        /// Constructor
        /// </summary>
        public Tools()
        {
                
        }


        /// <summary>
        /// convert bit string to byte array
        /// </summary>
        /// <param name="bitString"></param>
        /// <returns></returns>
        public byte[] GetBytes(string bitString)
        {
            byte[] returnByteArray =

            (from pos in Enumerable.Range(0, bitString.Length / 8)
             select Convert.ToByte(bitString.Substring(pos * 8, 8), 2)).ToArray();

            List<byte> lReverse = new List<byte>();

            for (int i = returnByteArray.Length - 1; i >= 0; --i)
            {
                lReverse.Add(returnByteArray.ElementAt(i));
            }

            return lReverse.ToArray();
        }

        /// <summary>
        /// convert bit array to string.
        /// </summary>
        /// <param name="bits"></param>
        /// <returns></returns>
        public string ToBitString(System.Collections.BitArray bits)
        {
            StringBuilder sb = new StringBuilder();

            for (int i = bits.Count - 1; i >= 0; i--)
            {
                char c = bits[i] ? '1' : '0';
                sb.Append(c);
            }

            return sb.ToString();
        }

        /// <summary>
        /// convert hex string to int
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public int HexStringToInt(string value)
        {
            if (value.ToUpper().StartsWith("0X"))
            {
                value = value.Substring(2);
            }
            return int.Parse(value, System.Globalization.NumberStyles.HexNumber);
        }

        /// <summary>
        /// convert byte array to string
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public string BytesToString(byte[] bytes)
        {
            string str = string.Empty;
            if (bytes != null)
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < bytes.Length; ++i)
                {
                    sb.Append(bytes[i].ToString());
                }
                str = sb.ToString();
            }
            return str;
        }


        /// <summary>
        /// convert int to hex string
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string IntToHexString(int value)
        {
            return "0x" + string.Format("{0:X}" , value);
        }

        /// <summary>
        /// delegate call outside dll to unpack the zip file from firmware rar.
        /// </summary>
        /// <param name="strZipPath"></param>
        /// <param name="strTargetDir"></param>
        /// <returns></returns>
        public bool unzip(string strZipPath, string strTargetDir)
        {
            bool res = false;

            IntPtr pDll = LoadLibrary("AsZip.dll");
            try
            {
                IntPtr pAddressOfFunctionToCall = GetProcAddress(pDll, "AsUnZip");
                AsUnZipDelegate AsUnZip = (AsUnZipDelegate)Marshal.GetDelegateForFunctionPointer(pAddressOfFunctionToCall,typeof(AsUnZipDelegate));
                res = AsUnZip(strZipPath, strTargetDir);
            }
            finally
            {
                FreeLibrary(pDll);
            }
            return res;

        }
        #endregion tools

    }
}
