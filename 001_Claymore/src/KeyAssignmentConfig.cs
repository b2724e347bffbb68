/*
 * Declares the classes XmlSerializer maps to two XML documents: a KeyAssignmentInfo root holding
 * KeyFunction entries, and a CustomEffectInfo root holding CustomEffectSettings entries. Every
 * value, including flags, speeds and color channels, is stored as a string, so code that uses
 * these objects must parse and validate the text itself. Element names come from the XmlElement
 * attributes rather than the member names: renaming a member keeps the file format, while changing
 * an attribute's name string breaks reading of files already written.
 */
using System;
using System.Collections.Generic;

using System.Xml;
using System.Xml.Serialization;
using System.Windows;

namespace Claymore
{
    /// <summary>
    /// Name of the document's root element for key assignments.
    /// </summary>
    [XmlRoot("KeyAssignmentInfo")]
    public class KeyAssignmentInfo
    {
        /// <summary>
        /// XmlElement on a list writes each item as a repeated KeyFunction element directly under
        /// the root, with no wrapper element; an empty document reads back with no items.
        /// </summary>
        [XmlElement("KeyFunction")]
        public List<KeyFunction> keyAssignmentList { get; set; }

    }
    /// <summary>
    /// Name of the document's root element for custom lighting effects.
    /// </summary>
    [XmlRoot("CustomEffectInfo")]
    public class CustomEffectInfo
    {
        /// <summary>
        /// Same flattened layout: one CustomEffectSettings element per list item.
        /// </summary>
        [XmlElement("CustomEffectSettings")]
        public List<CustomEffectSettings> customEffectSettings { get; set; }
    }

    /// <summary>
    /// Settings for one effect entry; each member maps to one child element.
    /// </summary>
    public class CustomEffectSettings
    {
        /// <summary>
        /// Effect identifier, kept as text.
        /// </summary>
        [XmlElement("Effect")]
        public string strEffect { get; set; }

        /// <summary>
        /// One group value per effect kind, each in its own element so every effect keeps a
        /// separate value.
        /// </summary>
        [XmlElement("Group_Static")]
        public string strGroup_Static { get; set; }
        [XmlElement("Group_Breath")]
        public string strGroup_Breath { get; set; }
        [XmlElement("Group_Colorcycle")]
        public string strGroup_Colorcycle { get; set; }
        [XmlElement("Group_Wave")]
        public string strGroup_Wave { get; set; }
        [XmlElement("Group_Ripple")]
        public string strGroup_Ripple { get; set; }
        [XmlElement("Group_Reactive")]
        public string strGroup_Reactive { get; set; }
        [XmlElement("Group_Starrynight")]
        public string strGroup_Starrynight { get; set; }
        [XmlElement("Group_Quicksand")]
        public string strGroup_Quicksand { get; set; }

        /// <summary>
        /// Single color split into three channel strings rather than one value.
        /// </summary>
        [XmlElement("ColorR")]
        public string strColorR { get; set; }
        [XmlElement("ColorG")]
        public string strColorG { get; set; }
        [XmlElement("ColorB")]
        public string strColorB { get; set; }

        /// <summary>
        /// Pattern choice and its index. The element names must stay spelled exactly as written to
        /// match existing files.
        /// </summary>
        [XmlElement("Color-Partern")]
        public string strColor_Partern { get; set; }
        [XmlElement("Color-Partern-Index")]
        public string strColor_Partern_Index { get; set; }
        [XmlElement("Color-Random")]
        public string strColor_Random { get; set; }
        /// <summary>
        /// Sky on/off switch followed by the sky color channels.
        /// </summary>
        [XmlElement("Color-Sky-ON/OFF")]
        public string strColor_Sky_ON_OFF { get; set; }
        [XmlElement("Color-Sky-ColorR")]
        public string strColor_Sky_ColorR { get; set; }
        [XmlElement("Color-Sky-ColorG")]
        public string strColor_Sky_ColorG { get; set; }
        [XmlElement("Color-Sky-ColorB")]
        public string strColor_Sky_ColorB { get; set; }

        /// <summary>
        /// Star color, again as three channel strings.
        /// </summary>
        [XmlElement("Color-Star-ColorR")]
        public string strColor_Star_ColorR { get; set; }
        [XmlElement("Color-Star-ColorG")]
        public string strColor_Star_ColorG { get; set; }
        [XmlElement("Color-Star-ColorB")]
        public string strColor_Star_ColorB { get; set; }

        /// <summary>
        /// Six sand rows, each with its own red, green and blue elements, numbered 1 to 6.
        /// </summary>
        [XmlElement("Color-sandrow1-ColorR")]
        public string strColor_sandrow1_ColorR { get; set; }
        [XmlElement("Color-sandrow1-ColorG")]
        public string strColor_sandrow1_ColorG { get; set; }
        [XmlElement("Color-sandrow1-ColorB")]
        public string strColor_sandrow1_ColorB { get; set; }
        [XmlElement("Color-sandrow2-ColorR")]
        public string strColor_sandrow2_ColorR { get; set; }
        [XmlElement("Color-sandrow2-ColorG")]
        public string strColor_sandrow2_ColorG { get; set; }
        [XmlElement("Color-sandrow2-ColorB")]
        public string strColor_sandrow2_ColorB { get; set; }
        [XmlElement("Color-sandrow3-ColorR")]
        public string strColor_sandrow3_ColorR { get; set; }
        [XmlElement("Color-sandrow3-ColorG")]
        public string strColor_sandrow3_ColorG { get; set; }
        [XmlElement("Color-sandrow3-ColorB")]
        public string strColor_sandrow3_ColorB { get; set; }
        [XmlElement("Color-sandrow4-ColorR")]
        public string strColor_sandrow4_ColorR { get; set; }
        [XmlElement("Color-sandrow4-ColorG")]
        public string strColor_sandrow4_ColorG { get; set; }
        [XmlElement("Color-sandrow4-ColorB")]
        public string strColor_sandrow4_ColorB { get; set; }
        [XmlElement("Color-sandrow5-ColorR")]
        public string strColor_sandrow5_ColorR { get; set; }
        [XmlElement("Color-sandrow5-ColorG")]
        public string strColor_sandrow5_ColorG { get; set; }
        [XmlElement("Color-sandrow5-ColorB")]
        public string strColor_sandrow5_ColorB { get; set; }
        [XmlElement("Color-sandrow6-ColorR")]
        public string strColor_sandrow6_ColorR { get; set; }
        [XmlElement("Color-sandrow6-ColorG")]
        public string strColor_sandrow6_ColorG { get; set; }
        [XmlElement("Color-sandrow6-ColorB")]
        public string strColor_sandrow6_ColorB { get; set; }

        /// <summary>
        /// Speed and direction as text; the allowed values are not checked here.
        /// </summary>
        [XmlElement("Speed")]
        public string strSpeed { get; set; }
        [XmlElement("Direction")]
        public string strDirection { get; set; }
        /// <summary>
        /// A public field rather than a property; XmlSerializer still writes it. When the element
        /// is absent on read, the default "0" remains.
        /// </summary>
        [XmlElement("Ischeck")] 
        public string strIscheck = "0";

        
    }

    /// <summary>
    /// One key assignment. Each kind of action (keyboard, mouse, macro, launch, multimedia,
    /// shortcut, disable) has its own elements, plus the selected mode.
    /// </summary>
    public class KeyFunction
    {
        [XmlElement("KeyboardFunc")]
        public string strKeyboardFunc { get; set; }

        /// <summary>
        /// Key code stored beside the keyboard function text.
        /// </summary>
        [XmlElement("KeyboardFuncKeyCode")]
        public string strKeyboardFuncKeyCode { get; set; }

       
        [XmlElement("MouseFunc")]
        public string strMouseFunc { get; set; }

        [XmlElement("MouseFuncKey")]
        public string strMouseFuncKey { get; set; }

        /// <summary>
        /// Macro reference with its display name in a separate element.
        /// </summary>
        [XmlElement("AssignedMacro")]
        public string strAssignedMacro { get; set; }

        [XmlElement("AssignedMacroName")]
        public string strAssignedMacroName { get; set; }

        [XmlElement("Launch")]
        public string strLaunch { get; set; }

        /// <summary>
        /// Program and website targets for the launch action, each in its own element.
        /// </summary>
        [XmlElement("LaunchProgram")]
        public string strLaunchProgram { get; set; }

        [XmlElement("LaunchWebsite")]
        public string strLaunchWebsite { get; set; }

         
        [XmlElement("Multimedia")]
        public string strMultimedia { get; set; }

        /// <summary>
        /// Key code stored beside the multimedia function text.
        /// </summary>
        [XmlElement("MultimediaKeyCode")]
        public string strMultimediaKeyCode { get; set; }

        [XmlElement("WindowsShortcuts")]
        public string strWindowsShortcuts { get; set; }

        [XmlElement("Disable")]
        public string strDisable { get; set; }

        /// <summary>
        /// Selected mode, kept as text like every other member.
        /// </summary>
        [XmlElement("SelectedMode")]
        public string strSelectedMode { get; set; }
    }
    
}
