/*
 * Keyboard key-assignment profiles and custom-effect profiles are saved as numbered XML files with
 * XmlSerializer, under a Config_BribetorKB folder next to the calling assembly. getInstance caches
 * one helper per caller directory, and the constructor fixes that helper's file-path prefixes. The
 * read methods return null when deserialization fails but still throw if the file cannot be
 * opened. The write methods ignore serialization errors. CreateDefaultProfile builds 128 blank key
 * entries (16 columns by 8 rows) and saves them as a profile. KeyAssignmentInfo and
 * CustomEffectInfo are the XML root types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows;
using IxdaDex;

namespace DordeLix
{
    public class XmlHelper
    {
        private const int COL = 16;
        private const int ROW = 8;

        // One per folder of the calling plug-in or agent: the host loads one DordeLix.dll for all keyboards, so each
        // keyboard's files go beside its own DLL, where its agent (a process in that folder) reads them too.
        private static Dictionary<string, XmlHelper> m_instance = new Dictionary<string, XmlHelper>();

        /// <summary>
        /// NoInlining is needed because GetCallingAssembly reports the method's direct caller. If
        /// the method were inlined, the lookup would resolve to the wrong assembly and so to the
        /// wrong folder.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XmlHelper getInstance() {
            string strDir = Path.GetDirectoryName(System.Reflection.Assembly.GetCallingAssembly().Location);
            if (!m_instance.ContainsKey(strDir))
                m_instance[strDir] = new XmlHelper(strDir);
            return m_instance[strDir];
        }

        /// <summary>
        /// These are file-name prefixes, not folders. Index 3 gives
        /// strDir\Config_BribetorKB\profile3.xml.
        /// </summary>
        private string PROFILE_XML_DIR = string.Empty;
        private string CUSTOM_EFFECT_PROFILE_XML_DIR = string.Empty;

        public XmlHelper(string strDir)  {
            PROFILE_XML_DIR = strDir + @"\Config_BribetorKB\profile";
            CUSTOM_EFFECT_PROFILE_XML_DIR = strDir + @"\Config_BribetorKB\Customize Effect profile";
            // Only this folder is created, because the profile files sit directly inside it.
            Directory.CreateDirectory(strDir + @"\Config_BribetorKB");
        }

        public KeyAssignmentInfo ReadProfile(int iProfileIndex)  {
            KeyAssignmentInfo keyAssignmentInfo = null;
            XmlSerializer x = new XmlSerializer(typeof(KeyAssignmentInfo));
            // FileMode.Open is outside the try, so a missing file throws FileNotFoundException to
            // the caller. A malformed file only yields null.
            FileStream fs = new FileStream(PROFILE_XML_DIR + iProfileIndex.ToString() + ".xml", FileMode.Open);
            try {
                keyAssignmentInfo = (KeyAssignmentInfo)x.Deserialize(fs);
            }
            catch (Exception) {
                
            }finally {
                fs.Close();
            }

            return keyAssignmentInfo;
        }

        public void WriteProfile(int iProfileIndex, KeyAssignmentInfo keyAssignmentInfo)
        {
            // FileMode.Create truncates an existing file on open, so a swallowed serialization
            // error leaves it empty or partly written.
            FileStream fs = new FileStream(PROFILE_XML_DIR + iProfileIndex.ToString() + ".xml", FileMode.Create, FileAccess.Write);
            XmlSerializer x = new XmlSerializer(typeof(KeyAssignmentInfo));
            try { 
                x.Serialize(fs, keyAssignmentInfo);
            }
            catch(Exception){

            }finally {
                fs.Close();
            }
        }

        /// <summary>
        /// Follows the same pattern as ReadProfile, using the custom-effect prefix and type.
        /// </summary>
        public CustomEffectInfo ReadCustomEffectProfile(int iProfileIndex)
        {
            CustomEffectInfo customEffectInfo = null;
            XmlSerializer x = new XmlSerializer(typeof(CustomEffectInfo));
            FileStream fs = new FileStream(CUSTOM_EFFECT_PROFILE_XML_DIR + iProfileIndex.ToString() + ".xml", FileMode.Open);
            try
            {
                customEffectInfo = (CustomEffectInfo)x.Deserialize(fs);
            }
            catch (Exception)
            {

            }
            finally
            {
                fs.Close();
            }

            return customEffectInfo;
        }

        public void WriteCustomEffectProfile(int iProfileIndex, CustomEffectInfo customEffectInfo)
        {
            // Follows the same pattern as WriteProfile: it overwrites, and errors are ignored.
            FileStream fs = new FileStream(CUSTOM_EFFECT_PROFILE_XML_DIR + iProfileIndex.ToString() + ".xml", FileMode.Create, FileAccess.Write);
            XmlSerializer x = new XmlSerializer(typeof(CustomEffectInfo));
            try
            {
                x.Serialize(fs, customEffectInfo);
            }
            catch (Exception)
            {

            }
            finally
            {
                fs.Close();
            }
        }

        public void CreateDefaultProfile(int index)
        {
             KeyAssignmentInfo keyAssignmentInfo = new KeyAssignmentInfo();
             keyAssignmentInfo.keyAssignmentList = new List<KeyFunction>();
             
             // The first loop only adds the 128 entries so that the second loop can index into
             // them.
             for (int i1 = 0; i1 < COL; i1++) {
                for (int j = 0; j < ROW; j++) {
                       KeyFunction kf = new KeyFunction();	
		               keyAssignmentInfo.keyAssignmentList.Add(kf);
		        }
	         }  
		 
	         for (int i = 0; i < COL; i++) {
                    for (int j = 0; j < ROW; j++) {
                           // The index 8*i + j uses a literal 8 that must match ROW. Column 2, row
                           // 3 gives entry 19, so entries are grouped column by column.
                           keyAssignmentInfo.keyAssignmentList[8*i + j].strKeyboardFunc = "";			// Keyboard Event
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strKeyboardFuncKeyLocation = "-1";
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strMouseFunc = "-1";				// Mouse Event
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strMouseFuncKey = "-1";
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strAssignedMacro = "-1";			// Macro Event
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strAssignedMacroName = "";
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strLaunch = "-1";					// Launch Event
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strLaunchProgram = "";
                           keyAssignmentInfo.keyAssignmentList[8 * i + j].strLaunchWebsite= "";
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strMultimedia = "-1";				// Multimedia Event
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strMultimediaKeyCode = "-1";
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strWindowsShortcuts = "-1";		// Windows Shortcuts
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strDisable = "0";					// Disable
			               keyAssignmentInfo.keyAssignmentList[8*i + j].strSelectedMode = "0";				// Current Mode
		            }
	         }

             // Overwrites any profile already stored at this index.
             FileStream fs = new FileStream(PROFILE_XML_DIR + index.ToString() + ".xml", FileMode.Create, FileAccess.Write);
             XmlSerializer x = new XmlSerializer(typeof(KeyAssignmentInfo));
             try
             {
                 x.Serialize(fs, keyAssignmentInfo);
             }
             catch (Exception)
             {

             }
             finally
             {
                 fs.Close();
             }
        }

    }


    [XmlRoot("KeyAssignmentInfo")]
    public class KeyAssignmentInfo
    { 
        /// <summary>
        /// XmlElement on a list writes each entry as a KeyFunction element directly under the root,
        /// with no wrapping list element.
        /// </summary>
        [XmlElement("KeyFunction")]
        public List<KeyFunction> keyAssignmentList {get; set; }
    }

    [XmlRoot("CustomEffectInfo")]
    public class CustomEffectInfo
    {
        /// <summary>
        /// As above, each CustomEffectSettings element sits directly under CustomEffectInfo.
        /// </summary>
        [XmlElement("CustomEffectSettings")]
        public List<CustomEffectSettings> customEffectSettings { get; set; }
    }


}
