/*
 * Stores a flat record of string settings and maps each one to a named XML element through
 * XmlElement attributes, so that XmlSerializer can write an instance out or fill one in from a
 * document. No member parses, validates or links one value to another. Each property getter hands
 * back exactly what its setter or the serializer stored, and numbers such as colour channels stay
 * as text until some caller converts them. The class relies on its implicit public parameterless
 * constructor, which XmlSerializer needs to create instances while reading. Apart from strIscheck,
 * every value starts out null until it is assigned.
 */
using System;
using System.Xml.Serialization;
namespace IxdaDex
{
	/// <summary>
	/// Each serialized name comes from the string in the XmlElement attribute, not from the
	/// property or field name. A C# member can be renamed freely, but editing an attribute string
	/// changes the element that gets written. It also stops older XML that uses the former name
	/// from filling that member.
	/// </summary>
	public class CustomEffectSettings
	{
		/// <summary>
		/// These are private backing fields, and XmlSerializer skips private fields, so they reach
		/// XML only through the public properties below. Each starts as null, and a null string
		/// property is left out of the output rather than written as an empty element. A setting
		/// that is never assigned therefore produces no element at all.
		/// </summary>
		private string effect;
		private string groupStatic;
		private string groupBreath;
		private string groupColorcycle;
		private string groupWave;
		private string groupRipple;
		private string groupReactive;
		private string groupStarrynight;
		private string groupQuicksand;
		private string groupCurrent;
		private string groupRainDrop;
		private string patternModelNo;
		private string patternColorCount;
		private string pattern01ColorProporty;
		private string pattern01ColorR;
		private string pattern01ColorG;
		private string pattern01ColorB;
		private string pattern02ColorProporty;
		private string pattern02ColorR;
		private string pattern02ColorG;
		private string pattern02ColorB;
		private string pattern03ColorProporty;
		private string pattern03ColorR;
		private string pattern03ColorG;
		private string pattern03ColorB;
		private string pattern04ColorProporty;
		private string pattern04ColorR;
		private string pattern04ColorG;
		private string pattern04ColorB;
		private string pattern05ColorProporty;
		private string pattern05ColorR;
		private string pattern05ColorG;
		private string pattern05ColorB;
		private string pattern06ColorProporty;
		private string pattern06ColorR;
		private string pattern06ColorG;
		private string pattern06ColorB;
		private string pattern07ColorProporty;
		private string pattern07ColorR;
		private string pattern07ColorG;
		private string pattern07ColorB;
		private string colorR;
		private string colorG;
		private string colorB;
		private string colorLevel1R;
		private string colorLevel1G;
		private string colorLevel1B;
		private string colorLevel2R;
		private string colorLevel2G;
		private string colorLevel2B;
		private string backGroundColorR;
		private string backGroundColorG;
		private string backGroundColorB;
		private string colorPartern;
		private string colorParternIndex;
		private string colorRandom;
		private string colorSkyOnOff;
		private string colorSkyColorR;
		private string colorSkyColorG;
		private string colorSkyColorB;
		private string colorStarColorR;
		private string colorStarColorG;
		private string colorStarColorB;
		private string colorSandrow1ColorR;
		private string colorSandrow1ColorG;
		private string colorSandrow1ColorB;
		private string colorSandrow2ColorR;
		private string colorSandrow2ColorG;
		private string colorSandrow2ColorB;
		private string colorSandrow3ColorR;
		private string colorSandrow3ColorG;
		private string colorSandrow3ColorB;
		private string colorSandrow4ColorR;
		private string colorSandrow4ColorG;
		private string colorSandrow4ColorB;
		private string colorSandrow5ColorR;
		private string colorSandrow5ColorG;
		private string colorSandrow5ColorB;
		private string colorSandrow6ColorR;
		private string colorSandrow6ColorG;
		private string colorSandrow6ColorB;
		private string speed;
		private string direction;
		private string lightness;
		private string thickness;
		private string singleDouble;
		/// <summary>
		/// Effect is stored as text with no check against the Group_ elements that follow. The
		/// class keeps no rule tying a group value to an effect value, so any combination
		/// round-trips unchanged.
		/// </summary>
		[XmlElement("Effect")]
		public string strEffect
		{
			get
			{
				return this.effect;
			}
			set
			{
				this.effect = value;
			}
		}
		/// <summary>
		/// Each Group_ element holds its own independent string. Setting one does not clear or
		/// alter another, so any relationship among the group values is left to the caller.
		/// </summary>
		[XmlElement("Group_Static")]
		public string strGroup_Static
		{
			get
			{
				return this.groupStatic;
			}
			set
			{
				this.groupStatic = value;
			}
		}
		[XmlElement("Group_Breath")]
		public string strGroup_Breath
		{
			get
			{
				return this.groupBreath;
			}
			set
			{
				this.groupBreath = value;
			}
		}
		[XmlElement("Group_Colorcycle")]
		public string strGroup_Colorcycle
		{
			get
			{
				return this.groupColorcycle;
			}
			set
			{
				this.groupColorcycle = value;
			}
		}
		[XmlElement("Group_Wave")]
		public string strGroup_Wave
		{
			get
			{
				return this.groupWave;
			}
			set
			{
				this.groupWave = value;
			}
		}
		[XmlElement("Group_Ripple")]
		public string strGroup_Ripple
		{
			get
			{
				return this.groupRipple;
			}
			set
			{
				this.groupRipple = value;
			}
		}
		[XmlElement("Group_Reactive")]
		public string strGroup_Reactive
		{
			get
			{
				return this.groupReactive;
			}
			set
			{
				this.groupReactive = value;
			}
		}
		[XmlElement("Group_Starrynight")]
		public string strGroup_Starrynight
		{
			get
			{
				return this.groupStarrynight;
			}
			set
			{
				this.groupStarrynight = value;
			}
		}
		[XmlElement("Group_Quicksand")]
		public string strGroup_Quicksand
		{
			get
			{
				return this.groupQuicksand;
			}
			set
			{
				this.groupQuicksand = value;
			}
		}
		[XmlElement("Group_Current")]
		public string strGroup_Current
		{
			get
			{
				return this.groupCurrent;
			}
			set
			{
				this.groupCurrent = value;
			}
		}
		[XmlElement("Group_RainDrop")]
		public string strGroup_RainDrop
		{
			get
			{
				return this.groupRainDrop;
			}
			set
			{
				this.groupRainDrop = value;
			}
		}
		/// <summary>
		/// Pattern_Model_No and Pattern_Color_Count are kept as plain text. The count is not used
		/// to size or trim the seven fixed pattern slots below. With a count of "3", the Pattern04
		/// to Pattern07 properties keep whatever they held and are still written if they are
		/// non-null.
		/// </summary>
		[XmlElement("Pattern_Model_No")]
		public string strPattern_Model_No
		{
			get
			{
				return this.patternModelNo;
			}
			set
			{
				this.patternModelNo = value;
			}
		}
		[XmlElement("Pattern_Color_Count")]
		public string strPattern_Color_Count
		{
			get
			{
				return this.patternColorCount;
			}
			set
			{
				this.patternColorCount = value;
			}
		}
		/// <summary>
		/// Each of the seven pattern slots is a group of four elements: Color_Proporty plus
		/// separate R, G and B strings. The slots are fixed named properties rather than a
		/// collection. Adding an eighth slot therefore needs a new field, four properties and four
		/// new element names.
		/// </summary>
		[XmlElement("Pattern01_Color_Proporty")]
		public string strPattern01_Color_Proporty
		{
			get
			{
				return this.pattern01ColorProporty;
			}
			set
			{
				this.pattern01ColorProporty = value;
			}
		}
		/// <summary>
		/// Channel values are unchecked strings. "255", "-1" and "ff" are all accepted and
		/// serialized verbatim, so range and format checks belong wherever the text is converted to
		/// a number.
		/// </summary>
		[XmlElement("Pattern01_ColorR")]
		public string strPattern01_ColorR
		{
			get
			{
				return this.pattern01ColorR;
			}
			set
			{
				this.pattern01ColorR = value;
			}
		}
		[XmlElement("Pattern01_ColorG")]
		public string strPattern01_ColorG
		{
			get
			{
				return this.pattern01ColorG;
			}
			set
			{
				this.pattern01ColorG = value;
			}
		}
		[XmlElement("Pattern01_ColorB")]
		public string strPattern01_ColorB
		{
			get
			{
				return this.pattern01ColorB;
			}
			set
			{
				this.pattern01ColorB = value;
			}
		}
		/// <summary>
		/// Slot 02 repeats the slot 01 layout. Its values are bound only by the "Pattern02_"
		/// element names, so copying one slot's properties to create another needs every attribute
		/// string updated as well.
		/// </summary>
		[XmlElement("Pattern02_Color_Proporty")]
		public string strPattern02_Color_Proporty
		{
			get
			{
				return this.pattern02ColorProporty;
			}
			set
			{
				this.pattern02ColorProporty = value;
			}
		}
		[XmlElement("Pattern02_ColorR")]
		public string strPattern02_ColorR
		{
			get
			{
				return this.pattern02ColorR;
			}
			set
			{
				this.pattern02ColorR = value;
			}
		}
		[XmlElement("Pattern02_ColorG")]
		public string strPattern02_ColorG
		{
			get
			{
				return this.pattern02ColorG;
			}
			set
			{
				this.pattern02ColorG = value;
			}
		}
		[XmlElement("Pattern02_ColorB")]
		public string strPattern02_ColorB
		{
			get
			{
				return this.pattern02ColorB;
			}
			set
			{
				this.pattern02ColorB = value;
			}
		}
		[XmlElement("Pattern03_Color_Proporty")]
		public string strPattern03_Color_Proporty
		{
			get
			{
				return this.pattern03ColorProporty;
			}
			set
			{
				this.pattern03ColorProporty = value;
			}
		}
		[XmlElement("Pattern03_ColorR")]
		public string strPattern03_ColorR
		{
			get
			{
				return this.pattern03ColorR;
			}
			set
			{
				this.pattern03ColorR = value;
			}
		}
		[XmlElement("Pattern03_ColorG")]
		public string strPattern03_ColorG
		{
			get
			{
				return this.pattern03ColorG;
			}
			set
			{
				this.pattern03ColorG = value;
			}
		}
		[XmlElement("Pattern03_ColorB")]
		public string strPattern03_ColorB
		{
			get
			{
				return this.pattern03ColorB;
			}
			set
			{
				this.pattern03ColorB = value;
			}
		}
		[XmlElement("Pattern04_Color_Proporty")]
		public string strPattern04_Color_Proporty
		{
			get
			{
				return this.pattern04ColorProporty;
			}
			set
			{
				this.pattern04ColorProporty = value;
			}
		}
		[XmlElement("Pattern04_ColorR")]
		public string strPattern04_ColorR
		{
			get
			{
				return this.pattern04ColorR;
			}
			set
			{
				this.pattern04ColorR = value;
			}
		}
		[XmlElement("Pattern04_ColorG")]
		public string strPattern04_ColorG
		{
			get
			{
				return this.pattern04ColorG;
			}
			set
			{
				this.pattern04ColorG = value;
			}
		}
		[XmlElement("Pattern04_ColorB")]
		public string strPattern04_ColorB
		{
			get
			{
				return this.pattern04ColorB;
			}
			set
			{
				this.pattern04ColorB = value;
			}
		}
		[XmlElement("Pattern05_Color_Proporty")]
		public string strPattern05_Color_Proporty
		{
			get
			{
				return this.pattern05ColorProporty;
			}
			set
			{
				this.pattern05ColorProporty = value;
			}
		}
		[XmlElement("Pattern05_ColorR")]
		public string strPattern05_ColorR
		{
			get
			{
				return this.pattern05ColorR;
			}
			set
			{
				this.pattern05ColorR = value;
			}
		}
		[XmlElement("Pattern05_ColorG")]
		public string strPattern05_ColorG
		{
			get
			{
				return this.pattern05ColorG;
			}
			set
			{
				this.pattern05ColorG = value;
			}
		}
		[XmlElement("Pattern05_ColorB")]
		public string strPattern05_ColorB
		{
			get
			{
				return this.pattern05ColorB;
			}
			set
			{
				this.pattern05ColorB = value;
			}
		}
		[XmlElement("Pattern06_Color_Proporty")]
		public string strPattern06_Color_Proporty
		{
			get
			{
				return this.pattern06ColorProporty;
			}
			set
			{
				this.pattern06ColorProporty = value;
			}
		}
		[XmlElement("Pattern06_ColorR")]
		public string strPattern06_ColorR
		{
			get
			{
				return this.pattern06ColorR;
			}
			set
			{
				this.pattern06ColorR = value;
			}
		}
		[XmlElement("Pattern06_ColorG")]
		public string strPattern06_ColorG
		{
			get
			{
				return this.pattern06ColorG;
			}
			set
			{
				this.pattern06ColorG = value;
			}
		}
		[XmlElement("Pattern06_ColorB")]
		public string strPattern06_ColorB
		{
			get
			{
				return this.pattern06ColorB;
			}
			set
			{
				this.pattern06ColorB = value;
			}
		}
		/// <summary>
		/// Pattern07 is the last fixed slot. A Pattern_Color_Count above "7" is still stored as
		/// given, and this class has no slot for further colours.
		/// </summary>
		[XmlElement("Pattern07_Color_Proporty")]
		public string strPattern07_Color_Proporty
		{
			get
			{
				return this.pattern07ColorProporty;
			}
			set
			{
				this.pattern07ColorProporty = value;
			}
		}
		[XmlElement("Pattern07_ColorR")]
		public string strPattern07_ColorR
		{
			get
			{
				return this.pattern07ColorR;
			}
			set
			{
				this.pattern07ColorR = value;
			}
		}
		[XmlElement("Pattern07_ColorG")]
		public string strPattern07_ColorG
		{
			get
			{
				return this.pattern07ColorG;
			}
			set
			{
				this.pattern07ColorG = value;
			}
		}
		[XmlElement("Pattern07_ColorB")]
		public string strPattern07_ColorB
		{
			get
			{
				return this.pattern07ColorB;
			}
			set
			{
				this.pattern07ColorB = value;
			}
		}
		/// <summary>
		/// ColorR, ColorG and ColorB form a single colour separate from the pattern slots and the
		/// level colours. Nothing copies values between these groups, so writing pattern 01 leaves
		/// this colour untouched.
		/// </summary>
		[XmlElement("ColorR")]
		public string strColorR
		{
			get
			{
				return this.colorR;
			}
			set
			{
				this.colorR = value;
			}
		}
		[XmlElement("ColorG")]
		public string strColorG
		{
			get
			{
				return this.colorG;
			}
			set
			{
				this.colorG = value;
			}
		}
		[XmlElement("ColorB")]
		public string strColorB
		{
			get
			{
				return this.colorB;
			}
			set
			{
				this.colorB = value;
			}
		}
		/// <summary>
		/// The level 1 and level 2 colours are two further independent R, G, B triples, stored as
		/// unchecked strings like the rest.
		/// </summary>
		[XmlElement("ColorLevel1R")]
		public string strColorLevel1R
		{
			get
			{
				return this.colorLevel1R;
			}
			set
			{
				this.colorLevel1R = value;
			}
		}
		[XmlElement("ColorLevel1G")]
		public string strColorLevel1G
		{
			get
			{
				return this.colorLevel1G;
			}
			set
			{
				this.colorLevel1G = value;
			}
		}
		[XmlElement("ColorLevel1B")]
		public string strColorLevel1B
		{
			get
			{
				return this.colorLevel1B;
			}
			set
			{
				this.colorLevel1B = value;
			}
		}
		[XmlElement("ColorLevel2R")]
		public string strColorLevel2R
		{
			get
			{
				return this.colorLevel2R;
			}
			set
			{
				this.colorLevel2R = value;
			}
		}
		[XmlElement("ColorLevel2G")]
		public string strColorLevel2G
		{
			get
			{
				return this.colorLevel2G;
			}
			set
			{
				this.colorLevel2G = value;
			}
		}
		[XmlElement("ColorLevel2B")]
		public string strColorLevel2B
		{
			get
			{
				return this.colorLevel2B;
			}
			set
			{
				this.colorLevel2B = value;
			}
		}
		/// <summary>
		/// The background colour is another independent triple. A channel left null is omitted from
		/// the XML and comes back as null after reading. A channel set to an empty string is
		/// written as an empty element and reads back as "".
		/// </summary>
		[XmlElement("BackGroundColorR")]
		public string strBackGroundColorR
		{
			get
			{
				return this.backGroundColorR;
			}
			set
			{
				this.backGroundColorR = value;
			}
		}
		[XmlElement("BackGroundColorG")]
		public string strBackGroundColorG
		{
			get
			{
				return this.backGroundColorG;
			}
			set
			{
				this.backGroundColorG = value;
			}
		}
		[XmlElement("BackGroundColorB")]
		public string strBackGroundColorB
		{
			get
			{
				return this.backGroundColorB;
			}
			set
			{
				this.backGroundColorB = value;
			}
		}
		/// <summary>
		/// The hyphenated element names are valid XML names, and the C# property names use
		/// underscores in their place. Any code that matches on the XML text must use the
		/// hyphenated spelling, for example Color-Partern-Index, not the property name.
		/// </summary>
		[XmlElement("Color-Partern")]
		public string strColor_Partern
		{
			get
			{
				return this.colorPartern;
			}
			set
			{
				this.colorPartern = value;
			}
		}
		[XmlElement("Color-Partern-Index")]
		public string strColor_Partern_Index
		{
			get
			{
				return this.colorParternIndex;
			}
			set
			{
				this.colorParternIndex = value;
			}
		}
		/// <summary>
		/// Color-Random is stored as text with no parsing, so "0", "1", "true" and "" are all kept
		/// verbatim. Whoever reads the value decides what each of these means.
		/// </summary>
		[XmlElement("Color-Random")]
		public string strColor_Random
		{
			get
			{
				return this.colorRandom;
			}
			set
			{
				this.colorRandom = value;
			}
		}
		/// <summary>
		/// This switch value is independent of the Sky colour triple that follows. The triple is
		/// stored and written whether or not the switch is set.
		/// </summary>
		[XmlElement("Color-Sky-ON/OFF")]
		public string strColor_Sky_ON_OFF
		{
			get
			{
				return this.colorSkyOnOff;
			}
			set
			{
				this.colorSkyOnOff = value;
			}
		}
		[XmlElement("Color-Sky-ColorR")]
		public string strColor_Sky_ColorR
		{
			get
			{
				return this.colorSkyColorR;
			}
			set
			{
				this.colorSkyColorR = value;
			}
		}
		[XmlElement("Color-Sky-ColorG")]
		public string strColor_Sky_ColorG
		{
			get
			{
				return this.colorSkyColorG;
			}
			set
			{
				this.colorSkyColorG = value;
			}
		}
		[XmlElement("Color-Sky-ColorB")]
		public string strColor_Sky_ColorB
		{
			get
			{
				return this.colorSkyColorB;
			}
			set
			{
				this.colorSkyColorB = value;
			}
		}
		/// <summary>
		/// The Star colour triple follows the same storage rules as the Sky triple.
		/// </summary>
		[XmlElement("Color-Star-ColorR")]
		public string strColor_Star_ColorR
		{
			get
			{
				return this.colorStarColorR;
			}
			set
			{
				this.colorStarColorR = value;
			}
		}
		[XmlElement("Color-Star-ColorG")]
		public string strColor_Star_ColorG
		{
			get
			{
				return this.colorStarColorG;
			}
			set
			{
				this.colorStarColorG = value;
			}
		}
		[XmlElement("Color-Star-ColorB")]
		public string strColor_Star_ColorB
		{
			get
			{
				return this.colorStarColorB;
			}
			set
			{
				this.colorStarColorB = value;
			}
		}
		/// <summary>
		/// Six sandrow colour triples follow, numbered 1 to 6 in both their property and element
		/// names. The number inside the element name is what binds a stored value to its row, so
		/// moving the declarations around does not change which row a value belongs to.
		/// </summary>
		[XmlElement("Color-sandrow1-ColorR")]
		public string strColor_sandrow1_ColorR
		{
			get
			{
				return this.colorSandrow1ColorR;
			}
			set
			{
				this.colorSandrow1ColorR = value;
			}
		}
		[XmlElement("Color-sandrow1-ColorG")]
		public string strColor_sandrow1_ColorG
		{
			get
			{
				return this.colorSandrow1ColorG;
			}
			set
			{
				this.colorSandrow1ColorG = value;
			}
		}
		[XmlElement("Color-sandrow1-ColorB")]
		public string strColor_sandrow1_ColorB
		{
			get
			{
				return this.colorSandrow1ColorB;
			}
			set
			{
				this.colorSandrow1ColorB = value;
			}
		}
		[XmlElement("Color-sandrow2-ColorR")]
		public string strColor_sandrow2_ColorR
		{
			get
			{
				return this.colorSandrow2ColorR;
			}
			set
			{
				this.colorSandrow2ColorR = value;
			}
		}
		[XmlElement("Color-sandrow2-ColorG")]
		public string strColor_sandrow2_ColorG
		{
			get
			{
				return this.colorSandrow2ColorG;
			}
			set
			{
				this.colorSandrow2ColorG = value;
			}
		}
		[XmlElement("Color-sandrow2-ColorB")]
		public string strColor_sandrow2_ColorB
		{
			get
			{
				return this.colorSandrow2ColorB;
			}
			set
			{
				this.colorSandrow2ColorB = value;
			}
		}
		[XmlElement("Color-sandrow3-ColorR")]
		public string strColor_sandrow3_ColorR
		{
			get
			{
				return this.colorSandrow3ColorR;
			}
			set
			{
				this.colorSandrow3ColorR = value;
			}
		}
		[XmlElement("Color-sandrow3-ColorG")]
		public string strColor_sandrow3_ColorG
		{
			get
			{
				return this.colorSandrow3ColorG;
			}
			set
			{
				this.colorSandrow3ColorG = value;
			}
		}
		[XmlElement("Color-sandrow3-ColorB")]
		public string strColor_sandrow3_ColorB
		{
			get
			{
				return this.colorSandrow3ColorB;
			}
			set
			{
				this.colorSandrow3ColorB = value;
			}
		}
		[XmlElement("Color-sandrow4-ColorR")]
		public string strColor_sandrow4_ColorR
		{
			get
			{
				return this.colorSandrow4ColorR;
			}
			set
			{
				this.colorSandrow4ColorR = value;
			}
		}
		[XmlElement("Color-sandrow4-ColorG")]
		public string strColor_sandrow4_ColorG
		{
			get
			{
				return this.colorSandrow4ColorG;
			}
			set
			{
				this.colorSandrow4ColorG = value;
			}
		}
		[XmlElement("Color-sandrow4-ColorB")]
		public string strColor_sandrow4_ColorB
		{
			get
			{
				return this.colorSandrow4ColorB;
			}
			set
			{
				this.colorSandrow4ColorB = value;
			}
		}
		[XmlElement("Color-sandrow5-ColorR")]
		public string strColor_sandrow5_ColorR
		{
			get
			{
				return this.colorSandrow5ColorR;
			}
			set
			{
				this.colorSandrow5ColorR = value;
			}
		}
		[XmlElement("Color-sandrow5-ColorG")]
		public string strColor_sandrow5_ColorG
		{
			get
			{
				return this.colorSandrow5ColorG;
			}
			set
			{
				this.colorSandrow5ColorG = value;
			}
		}
		[XmlElement("Color-sandrow5-ColorB")]
		public string strColor_sandrow5_ColorB
		{
			get
			{
				return this.colorSandrow5ColorB;
			}
			set
			{
				this.colorSandrow5ColorB = value;
			}
		}
		[XmlElement("Color-sandrow6-ColorR")]
		public string strColor_sandrow6_ColorR
		{
			get
			{
				return this.colorSandrow6ColorR;
			}
			set
			{
				this.colorSandrow6ColorR = value;
			}
		}
		[XmlElement("Color-sandrow6-ColorG")]
		public string strColor_sandrow6_ColorG
		{
			get
			{
				return this.colorSandrow6ColorG;
			}
			set
			{
				this.colorSandrow6ColorG = value;
			}
		}
		[XmlElement("Color-sandrow6-ColorB")]
		public string strColor_sandrow6_ColorB
		{
			get
			{
				return this.colorSandrow6ColorB;
			}
			set
			{
				this.colorSandrow6ColorB = value;
			}
		}
		/// <summary>
		/// Speed, Direction, Lightness and Thickness are kept as text with no range limits. Values
		/// such as "0", "100" and "-5" are all stored and serialized as given.
		/// </summary>
		[XmlElement("Speed")]
		public string strSpeed
		{
			get
			{
				return this.speed;
			}
			set
			{
				this.speed = value;
			}
		}
		/// <summary>
		/// Direction is free text, and no set of allowed values is enforced here.
		/// </summary>
		[XmlElement("Direction")]
		public string strDirection
		{
			get
			{
				return this.direction;
			}
			set
			{
				this.direction = value;
			}
		}
		[XmlElement("Lightness")]
		public string strLightness
		{
			get
			{
				return this.lightness;
			}
			set
			{
				this.lightness = value;
			}
		}
		[XmlElement("Thickness")]
		public string strThickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				this.thickness = value;
			}
		}
		/// <summary>
		/// SingleDouble is a free string, not a two-state type, so a value outside any two intended
		/// choices is stored without complaint.
		/// </summary>
		[XmlElement("SingleDouble")]
		public string strSingleDouble
		{
			get
			{
				return this.singleDouble;
			}
			set
			{
				this.singleDouble = value;
			}
		}
		/// <summary>
		/// Unlike every other member, this is a public field with an initializer rather than a
		/// property over a null field. XmlSerializer handles public fields as well. Because the
		/// initializer runs when the serializer constructs the object, a document without an
		/// Ischeck element yields "0" instead of null. Assigning null drops the element from the
		/// output, so after a write and a read the value comes back as "0", not null.
		/// </summary>
		[XmlElement("Ischeck")]
		public string strIscheck = "0";
	}
}
