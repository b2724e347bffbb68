/*
 * Holds one record of string settings that is written to and read from XML with XmlSerializer.
 * Each value lives in a private backing field behind a public property with a plain getter and
 * setter. An XmlElement attribute on each property fixes the element name as the property name
 * without its "str" prefix. No property checks, parses or links its value to any other, so
 * whatever text is set is stored and written back unchanged.
 */
using System.Xml.Serialization;

namespace IxdaDex {
    /// <summary>
    /// Only the implicit public parameterless constructor exists, which XmlSerializer needs to
    /// create instances while reading; every property stays null until a setter or the deserializer
    /// assigns it.
    /// </summary>
    public class KeyFunction {
        private string strKeyboardFunc_var;

        /// <summary>
        /// The element is named KeyboardFunc, not strKeyboardFunc, so renaming the property keeps
        /// existing XML readable, while changing this string stops older files from filling the
        /// property.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyboardFunc")]
        public string strKeyboardFunc {
            get {
                return this.strKeyboardFunc_var;
            }
            set {
                this.strKeyboardFunc_var = value;
            }
        }

        private string strKeyboardFuncKeyLocation_var;

        /// <summary>
        /// The location is kept as free text beside the function; no code here ties the two values
        /// together.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("KeyboardFuncKeyLocation")]
        public string strKeyboardFuncKeyLocation {
            get {
                return this.strKeyboardFuncKeyLocation_var;
            }
            set {
                this.strKeyboardFuncKeyLocation_var = value;
            }
        }

        private string strMouseFunc_var;

        /// <summary>
        /// By default XmlSerializer leaves out the element for a null string, and a missing element
        /// reads back as null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MouseFunc")]
        public string strMouseFunc {
            get {
                return this.strMouseFunc_var;
            }
            set {
                this.strMouseFunc_var = value;
            }
        }

        private string strMouseFuncKey_var;

        [System.Xml.Serialization.XmlElementAttribute("MouseFuncKey")]
        public string strMouseFuncKey {
            get {
                return this.strMouseFuncKey_var;
            }
            set {
                this.strMouseFuncKey_var = value;
            }
        }

        private string strAssignedMacro_var;

        /// <summary>
        /// AssignedMacro and AssignedMacroName are stored independently, so one can be set while
        /// the other stays null.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("AssignedMacro")]
        public string strAssignedMacro {
            get {
                return this.strAssignedMacro_var;
            }
            set {
                this.strAssignedMacro_var = value;
            }
        }

        private string strAssignedMacroName_var;

        [System.Xml.Serialization.XmlElementAttribute("AssignedMacroName")]
        public string strAssignedMacroName {
            get {
                return this.strAssignedMacroName_var;
            }
            set {
                this.strAssignedMacroName_var = value;
            }
        }

        private string strLaunch_var;

        [System.Xml.Serialization.XmlElementAttribute("Launch")]
        public string strLaunch {
            get {
                return this.strLaunch_var;
            }
            set {
                this.strLaunch_var = value;
            }
        }

        private string strLaunchProgram_var;

        /// <summary>
        /// Launch, LaunchProgram and LaunchWebsite are three separate strings; none of them is
        /// derived from the others.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("LaunchProgram")]
        public string strLaunchProgram {
            get {
                return this.strLaunchProgram_var;
            }
            set {
                this.strLaunchProgram_var = value;
            }
        }

        private string strLaunchWebsite_var;

        [System.Xml.Serialization.XmlElementAttribute("LaunchWebsite")]
        public string strLaunchWebsite {
            get {
                return this.strLaunchWebsite_var;
            }
            set {
                this.strLaunchWebsite_var = value;
            }
        }

        private string strMultimedia_var;

        [System.Xml.Serialization.XmlElementAttribute("Multimedia")]
        public string strMultimedia {
            get {
                return this.strMultimedia_var;
            }
            set {
                this.strMultimedia_var = value;
            }
        }

        private string strMultimediaKeyCode_var;

        /// <summary>
        /// The key code is stored as a string, not a number, so it is kept exactly as read and no
        /// range is enforced.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("MultimediaKeyCode")]
        public string strMultimediaKeyCode {
            get {
                return this.strMultimediaKeyCode_var;
            }
            set {
                this.strMultimediaKeyCode_var = value;
            }
        }

        private string strWindowsShortcuts_var;

        [System.Xml.Serialization.XmlElementAttribute("WindowsShortcuts")]
        public string strWindowsShortcuts {
            get {
                return this.strWindowsShortcuts_var;
            }
            set {
                this.strWindowsShortcuts_var = value;
            }
        }

        private string strDisable_var;

        /// <summary>
        /// Disable is a string rather than a bool, so any text, including an empty string,
        /// round-trips without conversion.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Disable")]
        public string strDisable {
            get {
                return this.strDisable_var;
            }
            set {
                this.strDisable_var = value;
            }
        }

        private string strSelectedMode_var;

        [System.Xml.Serialization.XmlElementAttribute("SelectedMode")]
        public string strSelectedMode {
            get {
                return this.strSelectedMode_var;
            }
            set {
                this.strSelectedMode_var = value;
            }
        }
    }
}
