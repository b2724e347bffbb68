/*
 * Reads and writes key/value settings in INI files kept in a configuration folder beside the
 * executing assembly, through the Win32 private-profile functions. A lazily created shared
 * instance holds a global config.ini path and, once setProfileIndex is called, paths to a numbered
 * profile INI and a matching link text file. getProfile and setProfile use those numbered paths,
 * sending the "Link" key to the text file and all other keys to the INI. CreateDefaultIni fills
 * profile1.ini with default lighting and key-assignment entries.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.IO;

namespace CybeLioAgent
{
  public class IniHelper
  {
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int WritePrivateProfileString(string section, string key, string val, string filePath);
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
    private static extern int GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filePath);

    /// <summary>
    /// Both folder paths are fixed when the instance is created, from the directory of the
    /// executing assembly.
    /// </summary>
    private string CONFIG_INI_PATH = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Config_BribetorKB\\config.ini";
    private string PROFILE_INI_DIR = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\Config_BribetorKB\\";
    /// <summary>
    /// The path stays empty until setProfileIndex is called; getProfile and setProfile test for
    /// that empty value to detect that no profile is selected.
    /// </summary>
    private string PROFILE_INI_PATH = string.Empty;
    private string LINK_TXT_PATH = string.Empty;

    static IniHelper m_instance = null;
    /// <summary>
    /// -1 means no profile has been selected yet.
    /// </summary>
    private int m_iProfileIndex = -1;

    public static IniHelper getInstance()
    {
      if (m_instance == null)
        m_instance = new IniHelper();
      return m_instance;
    }
    public IniHelper()
    {

    }

    /// <summary>
    /// Returns "0" when the key or the file is missing; the 512-character buffer truncates longer
    /// values.
    /// </summary>
    public string getConfig(string strSection, string strKey)
    {
      var temp = new StringBuilder(512);
      GetPrivateProfileString(strSection, strKey, "0", temp, 512, CONFIG_INI_PATH);
      return temp.ToString();
    }
    public void setConfig(string strSection, string strKey, string strValue)
    {
      WritePrivateProfileString(strSection, strKey, strValue, CONFIG_INI_PATH);
    }
    public int getProfileIndex()
    {
      return m_iProfileIndex;
    }
    /// <summary>
    /// Example: index 2 selects profile2.ini and link2.txt in the same folder. Nothing checks that
    /// those files exist.
    /// </summary>
    public void setProfileIndex(int index)
    {
      m_iProfileIndex = index;
      PROFILE_INI_PATH = PROFILE_INI_DIR + "profile" + index + ".ini";
      LINK_TXT_PATH = PROFILE_INI_DIR + "link" + index + ".txt";
    }
    public string getProfile(string strSection, string strKey)
    {
      // With no profile selected, the caller gets an empty string rather than the "0" default used
      // for missing keys.
      if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
        return "";
      var temp = new StringBuilder(512);
      // The "Link" key is stored outside the INI, as the first line of the link text file; a
      // missing or empty file gives an empty string.
      if (strKey.Equals("Link"))
      {
        if (!File.Exists(LINK_TXT_PATH))
          return string.Empty;
        System.IO.StreamReader sr = new StreamReader(LINK_TXT_PATH);
        string str = sr.ReadLine();
        sr.Close();
        if (str == null)
          str = string.Empty;
        return str;
      }
      else
      {
        GetPrivateProfileString(strSection, strKey, "0", temp, 512, PROFILE_INI_PATH);
        return temp.ToString();
      }
    }
    /// <summary>
    /// Writes are dropped without notice when no profile is selected.
    /// </summary>
    public void setProfile(string strSection, string strKey, string strValue)
    {
      if (PROFILE_INI_PATH == null || PROFILE_INI_PATH.Equals(""))
        return;
      if (strKey.Equals("Link"))
      {
        // StreamWriter replaces the whole file, so the link file holds only the latest value; the
        // section argument plays no part for this key.
        System.IO.StreamWriter sw = new StreamWriter(LINK_TXT_PATH);
        sw.Write(strValue);
        sw.Flush();
        sw.Close();
      }
      else
        WritePrivateProfileString(strSection, strKey, strValue, PROFILE_INI_PATH);
    }

    /// <summary>
    /// Always targets profile1.ini whatever index is selected, and overwrites existing keys. It
    /// writes 5 lighting keys, then a section named like KeyAssignment-3,5 for each of 16 by 8
    /// positions with 14 keys each, 1,792 key writes in all; these bounds match KeyTable's 16 by 8
    /// grid.
    /// </summary>
    public void CreateDefaultIni()
    {
      WritePrivateProfileString("Lighting", "Effect", "0", PROFILE_INI_DIR + "profile1.ini");
      WritePrivateProfileString("Lighting", "ColorR", "255", PROFILE_INI_DIR + "profile1.ini");
      WritePrivateProfileString("Lighting", "ColorG", "0", PROFILE_INI_DIR + "profile1.ini");
      WritePrivateProfileString("Lighting", "ColorB", "0", PROFILE_INI_DIR + "profile1.ini");
      WritePrivateProfileString("Lighting", "Random", "0", PROFILE_INI_DIR + "profile1.ini");
      for (int j = 0; j < 16; ++j)
      {
        for (int i = 0; i < 8; ++i)
        {
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Keyboard Func", "", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Keyboard Func-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Mouse Func", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Mouse Func-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Assigned Macro", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Assigned Macro Name", "", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Launch", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Launch-Program", "", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Launch-Website", "", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Multimedia", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Multimedia-Key Code", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Windows Shortcuts", "-1", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Disable", "0", PROFILE_INI_DIR + "profile1.ini");
          WritePrivateProfileString("KeyAssignment-" + j + "," + i, "Selected Mode", "0", PROFILE_INI_DIR + "profile1.ini");

        }

      }
    }
  }
}
