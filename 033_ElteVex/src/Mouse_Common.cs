/*
 * Describes the XML layout of a mouse configuration document for XmlSerializer. The root element
 * ELVAVEL_Mouse_Config holds a list of Mouse_Info entries. Each entry carries text values for a
 * model, a DLL, a device path, USB vendor and product IDs for normal and bootloader mode, and HID
 * usage values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ElteVex
{
    [XmlRootAttribute("ELVAVEL_Mouse_Config")]
    public class ELVAVEL_Mouse_Config
    {
        /// <summary>
        /// XmlElement on a list makes each entry a flat sibling Mouse_Info element directly under
        /// the root, rather than nesting the entries inside a wrapper element.
        /// </summary>
        [XmlElement("Mouse_Info")]
        public List<Mouse_Info> productInfoList { get; set; }
    }

    public class Mouse_Info
    {
        [XmlElement("ModelName")]
        public string strModelName
        {
            get;
            set;
        }

        [XmlElement("DllName")]
        public string strDllName
        {
            get;
            set;
        }

        [XmlElement("DevicePath")]
        public string strDevicePath
        {
            get;
            set;
        }

        [XmlElement("Vid")]
        public string strVid
        {
            get;
            set;
        }

        [XmlElement("Vid_Bootloader")]
        public string strVid_Bootloader
        {
            get;
            set;
        }

        [XmlElement("Pid")]
        public string strPid
        {
            get;
            set;
        }

        [XmlElement("Pid_Bootloader")]
        public string strPid_Bootloader
        {
            get;
            set;
        }

        [XmlElement("Usage")]
        public string strUsage
        {
            get;
            set;
        }

        [XmlElement("UsagePage")]
        public string strUsagePage
        {
            get;
            set;
        }
    }
}
