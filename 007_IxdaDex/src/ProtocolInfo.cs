/*
 * Declares plain data holders with public fields and no methods, for one device protocol's
 * settings and buffers. A ProtocolInfo instance creates one instance of each section class up
 * front, so callers read and write fields such as profile.iProfileIndex or fullColor.byteColor
 * directly, with no null check. Fixed-size byte arrays start zero-filled, while a few fields start
 * at 0xFF or 255. Some arrays are left null and must be assigned before use. No field is guarded
 * or copied, so every holder of the same ProtocolInfo sees each change at once.
 */
using System;

namespace IxdaDex
{
    public class ProtocolInfo
    {
        /// <summary>
        /// Every section object is created when ProtocolInfo is constructed, so a new instance
        /// holds only these default values.
        /// </summary>
        public FwInfo fwInfo = new FwInfo();
        public Target target = new Target();
        public ConstantValue constantValue = new ConstantValue();
        public MultiLayout multilayout = new MultiLayout();
        public SpecialKey specialkey = new SpecialKey();
        public Profile profile = new Profile();
        /// <summary>
        /// Left null, unlike the sections around it, so its length is set by whatever code first
        /// assigns it.
        /// </summary>
        public Macro[] macro;
        public FunctionSet functionSet = new FunctionSet();
        public MacroChoose macroChoose = new MacroChoose();
        public EffectChoose effectChoose = new EffectChoose();
        public FullColor fullColor = new FullColor();
        public SingleColor singleColor = new SingleColor();
        public Flush flush = new Flush();
        public ColorRange colorRange = new ColorRange();
        /// <summary>
        /// Also null until assigned; GroupMap has its own effectModeData field, which this one does
        /// not share.
        /// </summary>
        public EffectModeData[] effectModeData;
        public MacroFlash macroFlash = new MacroFlash();
        public UpgradeInfo upgradeInfo = new UpgradeInfo();
        public AddressCmd addressCmd = new AddressCmd();
        public FlashWritePoint flashWritePoint = new FlashWritePoint();
        public GroupMap groupMap = new GroupMap();
        public KeyChange keyChange = new KeyChange();
        public MenuOrder menuOrder = new MenuOrder();
        public MultiStatic multiColor = new MultiStatic();
        public Frame frame = new Frame();
        public string strLayout = String.Empty;
        /// <summary>
        /// A zero-filled 64-byte buffer that lives for as long as its ProtocolInfo.
        /// </summary>
        public byte[] byteBuff = new byte[64];
        public bool bEnableLight_20P = false;
        public int nChooseCustom = 0;
    }

    public class FwInfo
    {
        /// <summary>
        /// Each array here has a fixed length, such as 16 bytes for setup or 2 bytes for the
        /// multi-byte counts, so code that fills them must copy no more than that.
        /// </summary>
        public byte[] byteHwSetup = new byte[16];
        public byte[] byteLayout = new byte[2];
        public byte[] byteFlashPageSize = new byte[2];
        public byte[] byteApPages = new byte[2];
        public byte[] byteVerDataSize = new byte[2];
        public byte[] byteVersionInfo = new byte[60];
        public byte[] byteApFwInfo = new byte[2];
        public byte[] byteVersionPage0 = new byte[60];

        /// <summary>
        /// Single-byte values that default to 0, next to the 4-byte byteVersion array.
        /// </summary>
        public byte byteRelease = 0;
        public byte byteDef = 0;
        public byte[] byteVersion = new byte[4];
        public byte[] byteSizeThisPage = new byte[2];
    }

    public class Target
    {
        /// <summary>
        /// Index and maximum are both 4-byte arrays, and nothing here keeps the index at or below
        /// the maximum.
        /// </summary>
        public byte[] byteTargetIndex = new byte[4];
        public byte[] byteMaxTargetIndex = new byte[4];
    }

    public class ConstantValue
    {
        public byte[] byteProtocolVersion = new byte[4];
        public byte byteSizeProfile = 0;
        public byte byteSizeMacroEachProfile = 0;
        public byte byteSizeLedEffectGroup = 0;
        public byte byteSizeLedEffectMode = 0;
        public byte byteSizeLedEffectMenuOrder = 0;
        public byte byteSizeLedRecords = 0;
        public byte[] byteConnected_20P = new byte[2];
        /// <summary>
        /// These nested state objects are created together with ConstantValue, so
        /// constantValue.keyState.iCol can be read on a fresh instance.
        /// </summary>
        public KeyState keyState = new KeyState();
        public WorkState workState = new WorkState();
    }

    public class WorkState
    {
        public int iProfileIndex = 0;
        public int iEffectIndex = 0;
    }

    public class KeyState
    {
        public int iCol = 0;
        public int iRow = 0;
        public string strKeyName = String.Empty;
        public int iKeyCode = 0;
    }

    public class KeyChange
    {
        public byte[] byteSourceKey = new byte[2];
        public byte[] byteTargetKey = new byte[2];
    }

    public class Frame
    {
        public byte byteBreathing = 0;
        public byte byteColorCycle = 0;
    }

    public class GroupMap
    {
        public int iEffectGroupIndex = 0;
        /// <summary>
        /// Defaults to 0xff, not 0, so a fresh GroupMap differs from one whose effect index has
        /// been set to 0.
        /// </summary>
        public byte byteEffectIndex = 0xff;
        public EffectModeData[] effectModeData;
        public byte byteColStart = 0;
        public byte byteColLength = 0;
        public byte[] byteRev = new byte[2];
        /// <summary>
        /// The two grids have different shapes, 16 by 8 and 7 by 18, so an index that fits one can
        /// be out of range for the other.
        /// </summary>
        public byte[,] byteSelectEffect = new byte[16, 8];
        public byte[,] byteMappingSelectEffect = new byte[7,18];
    }

    public class Macro
    {
        public byte[] byteKeyCode = new byte[2];
        public byte byteRunState = 0;
        public byte byteRunType = 0;
    }

    public class Profile
    {
        public int iProfileIndex = 0;
    }

    public class FunctionSet
    {
        public byte[] byteKeySetBit = new byte[4];
        public byte byteKeyboardLayout = 0;
        public byte byteSpeedUpEnable = 0;
        public byte byteSpeedUpDelay = 0;
        public byte byteSpeedUpRepeat = 0;
    }

    public class MacroChoose
    {
        public int iMacroIndex = 0;
        public byte byteMacroKeyByte = 0;

        public string strMacroKeyPage = "00";
        public string strMacroType = String.Empty;
        public byte byteMacroType = 0;
        public int iTimes = 0;
    }

    public class EffectChoose
    {
        public byte byteSelectedEffect = 0;
    }

    public class EffectModeData
    {   
        public byte[] byteIndex = new byte[2];

        /// <summary>
        /// Has no initializer, so it starts at the language default of 0 and is kept apart from the
        /// byte-sized byteSpeed.
        /// </summary>
        public int iSpeed;
        /// <summary>
        /// Selected effect, direction, width and both extension bytes default to 0xFF (255), and
        /// lightness defaults to 255, while the other bytes start at 0.
        /// </summary>
        public byte byteSelectedEffect = 0xFF;
        public byte byteCustomizeEffect = 0x00;
        public byte byteSpeed = 0;
        public byte byteLightness = 255;
        public byte byteRandColor = 0;
        public byte byteSingleDouble = 0; // 0:Single  1:Double
        public byte byteDirection = 255;
        public byte byteWidth = 255;
        /// <summary>
        /// Starts as five '0' characters, one per direction named in the comment.
        /// </summary>
        public string strDirection = "00000"; //left, right, up, down, random
        public string strModeLightnessFade = "0"; 
        public string strBgSink = "0"; 
        public string strRandColor = "0"; 
        public byte byteExt1 = 0xff;
        public byte byteExt2 = 0xff;

        // for 20% customized.
        public byte byteSeparateCount = 0;
        /// <summary>
        /// Both arrays hold seven entries, and byteSeparateColor stores three bytes for each one.
        /// byteSeparateCount starts at 0.
        /// </summary>
        public byte[] byteSeparateLocation = new byte[7];
        public byte[,] byteSeparateColor = new byte[7, 3];
        public byte[] byteColorLevel1 = new byte[3];
        public byte[] byteColorLevel2 = new byte[3];

        /// <summary>
        /// The main, background and six row colours are separate R, G and B fields rather than an
        /// array, so code that loops over the rows must name each field.
        /// </summary>
        public byte byteColorR = 0;
        public byte byteColorG = 0;
        public byte byteColorB = 0;

        public byte byteBackgroundR = 0;
        public byte byteBackgroundG = 0;
        public byte byteBackgroundB = 0;

        public byte byteColorR_Row1 = 0;
        public byte byteColorG_Row1 = 0;
        public byte byteColorB_Row1 = 0;

        public byte byteColorR_Row2 = 0;
        public byte byteColorG_Row2 = 0;
        public byte byteColorB_Row2 = 0;

        public byte byteColorR_Row3 = 0;
        public byte byteColorG_Row3 = 0;
        public byte byteColorB_Row3 = 0;

        public byte byteColorR_Row4 = 0;
        public byte byteColorG_Row4 = 0;
        public byte byteColorB_Row4 = 0;

        public byte byteColorR_Row5 = 0;
        public byte byteColorG_Row5 = 0;
        public byte byteColorB_Row5 = 0;

        public byte byteColorR_Row6 = 0;
        public byte byteColorG_Row6 = 0;
        public byte byteColorB_Row6 = 0;
    }

    public class MenuOrder
    {
        /// <summary>
        /// A zero-length array rather than null, so reading Length on a fresh instance gives 0
        /// instead of throwing.
        /// </summary>
        public byte[] byteMenuOrder = new byte[0];
    }

    public class MultiStatic
    {
        public byte byteSelectedRecord = 0;
        public byte[] byteIndex = new byte[2];

        /// <summary>
        /// Both grids are 16 by 9, and byteColor adds a third dimension of three bytes for each
        /// cell.
        /// </summary>
        public byte[,] byteLightness = new byte[16, 9];
        public byte[,,] byteColor = new byte[16, 9, 3];
        public byte[,] byteZones = new byte[16, 9]; // 043's custom-effect page keeps each key's zone (1-5) here; no protocol in the tree sends zones
    }

    public class MacroFlash
    {
        /// <summary>
        /// Null until assigned, and nLength is a separate counter that this code does not keep in
        /// step with the array's length.
        /// </summary>
        public MacroSettings[] macroSettings;
        public int nLength = 0;
    }

    public class MacroSettings
    {
        public byte byteKeyByte = 0;

        public string strKeyPage = "00";
        public string strKeyEvent = String.Empty;
        /// <summary>
        /// Each macro step holds a 2-byte timer next to its key byte and its string fields.
        /// </summary>
        public byte[] byteTimer = new byte[2];
    }

    public class FullColor
    {
        /// <summary>
        /// Holds a three-byte colour, with the same layout as SingleColor.byteColor and
        /// ColorRange.byteColor.
        /// </summary>
        public byte[] byteColor = new byte[3];
    }

    public class SingleColor
    {
        public byte byteCoordinate = 0;
        public byte[] byteColor = new byte[3];
    }

    public class Flush
    {
        public byte byteFlushMode = 0;
    }

    public class ColorRange
    {
        public byte[] byteColor = new byte[3];
        /// <summary>
        /// These int indices all default to 0, and nothing here checks that the start row is at or
        /// before the end row.
        /// </summary>
        public int iColIndex = 0;
        public int iRowStartIndex = 0;
        public int iRowEndIndex = 0;
    }

    public class AddressCmd
    {
        /// <summary>
        /// Start, length and checksum are each 4-byte arrays.
        /// </summary>
        public byte[] byteAddressStart = new byte[4];
        public byte[] byteLength = new byte[4];
        public byte[] byteChecksum = new byte[4];
    }

    public class FlashWritePoint
    {
        public byte[] byteFlashWritePoint = new byte[4];
    }

    public class UpgradeInfo
    {
        /// <summary>
        /// Both byte arrays are null until assigned, while the int and string fields start at 0 and
        /// empty.
        /// </summary>
        public byte[] byteBin;
        public byte[] byteVer;

        public int iTarget = 0;
        public int iRelease = 0;
        public int iDef = 0;
        public int iVersion = 0;
        public string strName = String.Empty;
        public string strExePath = String.Empty;
        /// <summary>
        /// A separate AddressCmd from ProtocolInfo.addressCmd, so a change to one does not show up
        /// in the other.
        /// </summary>
        public AddressCmd addressCmd = new AddressCmd();
    }

    public class SpecialKey
    {
        public byte byteHotKey = 0;
    }

    public class MultiLayout
    {
        /// <summary>
        /// Two bytes, the same size as FwInfo.byteLayout.
        /// </summary>
        public byte[] byteLayout = new byte[2];
    }
}
