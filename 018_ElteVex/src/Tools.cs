/*
 * Converts between bit strings, byte arrays, hex text and integers, and wraps native library calls
 * for unzipping and reading the OS version. ToBitString and GetBytes pair up: the string is
 * written highest bit first and GetBytes reverses the parsed bytes, so a BitArray whose length is
 * a multiple of eight maps back to the same byte layout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Media;
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows;

namespace ElteVex
{
	public class Tools
	{
		private delegate bool AsUnZipDelegate(string strZipPath, string strTargetDir);

		public const double WINDOWS_10 = 10.0;

		public const double WINDOWS_8_1 = 6.3;

		public const double WINDOWS_8_0 = 6.2;

		public const double WINDOWS_SERVER_2012 = 6.15;

		public const double WINDOWS_7 = 6.1;

		public const double WINDOWS_SERVER_2008_R2 = 6.05;

		public const double WINDOWS_VISTA = 6.0;

		private static Tools m_instance;

		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
		public static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll", EntryPoint = "GetProcAddress")]
		public static extern IntPtr GetProcAddress(IntPtr hModule, string procedureName);

		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
		public static extern bool FreeLibrary(IntPtr hModule);

		[DllImport("\\InstallShield\\FilterDriver\\AsFilterDriver.dll", EntryPoint = "GetOsVersion", CallingConvention = CallingConvention.StdCall)]
		public static extern double GetOsVersion();

		/// <summary>
		/// Creates the instance on the first call and returns that one afterwards; the public
		/// constructor still allows separate instances.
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
		/// Characters past the last full group of eight are ignored. Example: "0000000100000010"
		/// parses to {1, 2} and is returned as {2, 1}.
		/// </summary>
		public byte[] GetBytes(string bitString)
		{
			byte[] byteArray = Enumerable.Range(0, bitString.Length / 8).Select((int pos) => Convert.ToByte(bitString.Substring(pos * 8, 8), 2)).ToArray();
			List<byte> reversed = new List<byte>();
			for (int idx = byteArray.Length - 1; idx >= 0; idx--)
			{
				reversed.Add(byteArray[idx]);
			}
			return reversed.ToArray();
		}

		public string ToBitString(BitArray bits)
		{
			StringBuilder stringBuilder = new StringBuilder();
			// Walking down from the last index puts bits[Count-1] first and bits[0] last.
			for (int i = bits.Count - 1; i >= 0; i--)
			{
				char value = (bits[i] ? '1' : '0');
				stringBuilder.Append(value);
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// The prefix check ignores case, so "0xFF" and "0XFF" both give 255; "FFFFFFFF" yields -1.
		/// </summary>
		public int HexStringToInt(string value)
		{
			if (value.ToUpper().StartsWith("0X"))
			{
				value = value.Substring(2);
			}
			return int.Parse(value, System.Globalization.NumberStyles.HexNumber);
		}

		/// <summary>
		/// Decimal values are joined without separators, so {1, 23} and {12, 3} both give "123";
		/// null gives an empty string.
		/// </summary>
		public string BytesToString(byte[] bytes)
		{
			string result = string.Empty;
			if (bytes != null)
			{
				StringBuilder stringBuilder = new StringBuilder();
				for (int i = 0; i < bytes.Length; i++)
				{
					stringBuilder.Append(bytes[i].ToString());
				}
				result = stringBuilder.ToString();
			}
			return result;
		}

		/// <summary>
		/// Uppercase and unpadded: 255 gives "0xFF" and -1 gives "0xFFFFFFFF".
		/// </summary>
		public static string IntToHexString(int value)
		{
			return "0x" + string.Format("{0:X}", value);
		}

		public bool unzip(string strZipPath, string strTargetDir)
		{
			bool result = false;
			IntPtr hModule = LoadLibrary("AsZip.dll");
			AsUnZipDelegate asUnZipDelegate = (AsUnZipDelegate)Marshal.GetDelegateForFunctionPointer(GetProcAddress(hModule, "AsUnZip"), typeof(AsUnZipDelegate));
			result = asUnZipDelegate(strZipPath, strTargetDir);
			// Released only after the exported function has returned.
			FreeLibrary(hModule);
			return result;
		}

		public double GetWinOsVersion()
		{
			return GetOsVersion();
		}
	}
}
