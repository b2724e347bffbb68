/*
 * Resets the lighting page's stored effect colors and its color swatch buttons to one of three
 * presets, chosen by the profile index held on the MainPage singleton. ProfileInitial reads that
 * index once and enters one switch case. The case writes red, green and blue into slots 0, 1 and 2
 * of arrays on m_setting for six effect groups, then gives the matching buttons new solid brushes
 * so the page shows what was stored. The arrays and the brushes are separate state, so a change to
 * any preset value has to be made in both places by hand. Index values other than 1, 2 or 3 leave
 * both the settings and the buttons as they were.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Windows.Threading;

namespace ZALDENIX
{
    /// <summary>
    /// Interaction logic for Lighting.xaml
    /// </summary>
    public partial class Lighting : UserControl
    {
        /// <summary>
        /// Overwrites colors in m_setting and on the swatch buttons, takes no argument and returns
        /// nothing, so the caller decides when a reset happens. It writes into existing arrays by
        /// index, so m_setting and each color array must already exist with room for at least three
        /// entries. Because it sets Background on WPF controls, it has to run on the thread that
        /// owns this control.
        /// </summary>
        void ProfileInitial()
        {
            // The index is read once through getInstance and compared only against 1, 2 and 3.
            // There is no default branch, so 0, a negative number or anything above 3 skips every
            // case and changes no setting or button.
            switch (MainPage.getInstance().iProfileIndex)
            {
                // Preset 1 uses pure red (255, 0, 0) for every single color and sky value. Its
                // second dual color is magenta (255, 0, 255). Its first dual color equals the
                // single color, so in this preset the single swatch and the first dual swatch look
                // identical.
                case 1:
                    {
                        //Page_Lighting
                        #region Breathing
                        //SingleColor
                        m_setting.BreathingColor_Single[0] = 255;
                        // Slots 0, 1 and 2 hold red, green and blue in the same order that
                        // Color.FromRgb takes its arguments below, which is what keeps each swatch
                        // in step with its stored triple.
                        m_setting.BreathingColor_Single[1] = 0;
                        m_setting.BreathingColor_Single[2] = 0;

                        //DoubleColor01
                        m_setting.BreathingColor_Double01[0] = 255;
                        m_setting.BreathingColor_Double01[1] = 0;
                        m_setting.BreathingColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.BreathingColor_Double02[0] = 255;
                        // Only the blue slot differs from the first dual color, turning red into
                        // magenta. The same pair, (255, 0, 0) then (255, 0, 255), is used for
                        // every dual color setting in all three presets.
                        m_setting.BreathingColor_Double02[1] = 0;
                        m_setting.BreathingColor_Double02[2] = 255;



                        // Each swatch gets a fresh SolidColorBrush built from literal numbers
                        // rather than from the array just filled. If a stored value above is
                        // changed, the matching FromRgb arguments here must change too, or the
                        // button will show a color other than the one saved. FromRgb gives a fully
                        // opaque color.
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Reactive

                        //SingleColor
                        m_setting.ReactiveColor_Single[0] = 255;
                        // Within this preset, Reactive takes exactly the Breathing values: the
                        // same single color and the same dual pair. They are written to Reactive's
                        // own arrays, so the two effects do not share storage.
                        m_setting.ReactiveColor_Single[1] = 0;
                        m_setting.ReactiveColor_Single[2] = 0;

                        //DoubleColor01
                        m_setting.ReactiveColor_Double01[0] = 255;
                        m_setting.ReactiveColor_Double01[1] = 0;
                        m_setting.ReactiveColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.ReactiveColor_Double02[0] = 255;
                        m_setting.ReactiveColor_Double02[1] = 0;
                        m_setting.ReactiveColor_Double02[2] = 255;

                        // The three Reactive swatches follow the same order as the arrays above:
                        // single, first dual, second dual.
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region StarryNight

                        //SingleColor
                        m_setting.StarryNight_Sky[0] = 255;
                        // From here on, the effects keep a separate Sky array next to their Stars
                        // arrays. In this preset the sky gets the same red as the single star
                        // color, so those two swatches start out identical.
                        m_setting.StarryNight_Sky[1] = 0;
                        m_setting.StarryNight_Sky[2] = 0;

                        // The single star triple is written separately from the sky triple, even
                        // though the values match, so the two can be set apart later without
                        // sharing an array.
                        m_setting.StarryNight_Stars_Single[0] = 255;
                        m_setting.StarryNight_Stars_Single[1] = 0;
                        m_setting.StarryNight_Stars_Single[2] = 0;

                        //DoubleColor01
                        m_setting.StarryNight_Stars_Double01[0] = 255;
                        m_setting.StarryNight_Stars_Double01[1] = 0;
                        m_setting.StarryNight_Stars_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.StarryNight_Stars_Double02[0] = 255;
                        m_setting.StarryNight_Stars_Double02[1] = 0;
                        m_setting.StarryNight_Stars_Double02[2] = 255;


                        // Four swatches cover this effect, in the same order as the four arrays
                        // above: sky, single stars, first dual and second dual.
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Quicksand
                        //QuicksandColor01
                        m_setting.QuicksandColor01[0] = 255;
                        // Quicksand holds six triples with no single or dual split. This method
                        // paints no Quicksand button, so for this effect only m_setting changes.
                        // The six triples are identical in all three presets.
                        m_setting.QuicksandColor01[1] = 0;
                        m_setting.QuicksandColor01[2] = 16;

                        //QuicksandColor02
                        m_setting.QuicksandColor02[0] = 232;
                        // These triples are not all pure primaries or full 255 values. The first
                        // has 16 in blue, this one has 232 in red, and the third has 2 in green,
                        // so any copy into a new preset must keep the exact numbers.
                        m_setting.QuicksandColor02[1] = 0;
                        m_setting.QuicksandColor02[2] = 255;

                        //QuicksandColor03
                        m_setting.QuicksandColor03[0] = 0;
                        m_setting.QuicksandColor03[1] = 2;
                        m_setting.QuicksandColor03[2] = 255;

                        //QuicksandColor04
                        m_setting.QuicksandColor04[0] = 0;
                        m_setting.QuicksandColor04[1] = 255;
                        m_setting.QuicksandColor04[2] = 249;

                        //QuicksandColor05
                        m_setting.QuicksandColor05[0] = 0;
                        m_setting.QuicksandColor05[1] = 255;
                        m_setting.QuicksandColor05[2] = 8;

                        //QuicksandColor06
                        m_setting.QuicksandColor06[0] = 233;
                        m_setting.QuicksandColor06[1] = 255;
                        m_setting.QuicksandColor06[2] = 0;
                        #endregion

                        #region Current
                        //SingleColor
                        m_setting.Current_Sky[0] = 255;
                        // Current takes the StarryNight four-array layout and values: sky and
                        // single stars red, then the red and magenta dual pair.
                        m_setting.Current_Sky[1] = 0;
                        m_setting.Current_Sky[2] = 0;

                        m_setting.Current_Stars_Single[0] = 255;
                        m_setting.Current_Stars_Single[1] = 0;
                        m_setting.Current_Stars_Single[2] = 0;
                        //DoubleColor01
                        m_setting.Current_Stars_Double01[0] = 255;
                        m_setting.Current_Stars_Double01[1] = 0;
                        m_setting.Current_Stars_Double01[2] = 0;

                        m_setting.Current_Stars_Double02[0] = 255;
                        m_setting.Current_Stars_Double02[1] = 0;
                        m_setting.Current_Stars_Double02[2] = 255;


                        // These button names pair Stars with Current the same way the StarryNight
                        // buttons pair Stars with StarryNight. When values change, each of these
                        // buttons has to follow the Current arrays above and not the StarryNight
                        // ones.
                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region RainDrop
                        //SingleColor
                        m_setting.RainDrop_Sky[0] = 255;
                        // RainDrop is the last group this preset touches. It again takes the
                        // StarryNight values, written into its own four arrays.
                        m_setting.RainDrop_Sky[1] = 0;
                        m_setting.RainDrop_Sky[2] = 0;

                        m_setting.RainDrop_Stars_Single[0] = 255;
                        m_setting.RainDrop_Stars_Single[1] = 0;
                        m_setting.RainDrop_Stars_Single[2] = 0;
                        //DoubleColor01
                        m_setting.RainDrop_Stars_Double01[0] = 255;
                        m_setting.RainDrop_Stars_Double01[1] = 0;
                        m_setting.RainDrop_Stars_Double01[2] = 0;

                        m_setting.RainDrop_Stars_Double02[0] = 255;
                        m_setting.RainDrop_Stars_Double02[1] = 0;
                        m_setting.RainDrop_Stars_Double02[2] = 255;


                        // These four swatches close preset 1. Like every brush in the method, they
                        // are new objects, so no button shares a brush with another.
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                    }
                    // C# does not allow control to fall from one switch section into the next, so
                    // this break is required. The braces above only scope the block.
                    break;
                // Preset 2 uses magenta (255, 0, 255) for every single color and sky triple. The
                // dual pair stays red then magenta, so here the single swatch matches the second
                // dual swatch rather than the first.
                case 2://ELVAVEL
                    {
                        #region Breathing
                        //SingleColor
                        m_setting.BreathingColor_Single[0] = 255;
                        // Compared with preset 1, only the blue slot of this triple differs: 255
                        // instead of 0.
                        m_setting.BreathingColor_Single[1] = 0;
                        m_setting.BreathingColor_Single[2] = 255;

                        //DoubleColor01
                        m_setting.BreathingColor_Double01[0] = 255;
                        m_setting.BreathingColor_Double01[1] = 0;
                        m_setting.BreathingColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.BreathingColor_Double02[0] = 255;
                        m_setting.BreathingColor_Double02[1] = 0;
                        m_setting.BreathingColor_Double02[2] = 255;



                        // The brush literals match the arrays just written: magenta for single,
                        // red for the first dual color, magenta for the second.
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Reactive

                        //SingleColor
                        m_setting.ReactiveColor_Single[0] = 255;
                        // Reactive again takes the Breathing values of the same preset, so the
                        // single color is magenta here as well.
                        m_setting.ReactiveColor_Single[1] = 0;
                        m_setting.ReactiveColor_Single[2] = 255;

                        //DoubleColor01
                        m_setting.ReactiveColor_Double01[0] = 255;
                        m_setting.ReactiveColor_Double01[1] = 0;
                        m_setting.ReactiveColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.ReactiveColor_Double02[0] = 255;
                        m_setting.ReactiveColor_Double02[1] = 0;
                        m_setting.ReactiveColor_Double02[2] = 255;

                        // Reactive swatches in this preset read magenta, red, magenta, matching
                        // the three Reactive arrays above.
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region StarryNight

                        //SingleColor
                        m_setting.StarryNight_Sky[0] = 255;
                        // Both the sky and the single star color become magenta. In this preset
                        // the StarryNight sky, single and second dual swatches therefore all show
                        // the same color, and only the first dual swatch is red.
                        m_setting.StarryNight_Sky[1] = 0;
                        m_setting.StarryNight_Sky[2] = 255;

                        m_setting.StarryNight_Stars_Single[0] = 255;
                        m_setting.StarryNight_Stars_Single[1] = 0;
                        m_setting.StarryNight_Stars_Single[2] = 255;

                        //DoubleColor01
                        m_setting.StarryNight_Stars_Double01[0] = 255;
                        m_setting.StarryNight_Stars_Double01[1] = 0;
                        m_setting.StarryNight_Stars_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.StarryNight_Stars_Double02[0] = 255;
                        m_setting.StarryNight_Stars_Double02[1] = 0;
                        m_setting.StarryNight_Stars_Double02[2] = 255;


                        // Two magenta swatches are followed by the red first dual color and the
                        // magenta second dual color, the same layout as the arrays above.
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Quicksand
                        //QuicksandColor01
                        m_setting.QuicksandColor01[0] = 255;
                        // Quicksand uses the same numbers as preset 1. Each case holds its own
                        // literals, so editing Quicksand in one preset leaves the other presets
                        // unchanged.
                        m_setting.QuicksandColor01[1] = 0;
                        m_setting.QuicksandColor01[2] = 16;

                        //QuicksandColor02
                        m_setting.QuicksandColor02[0] = 232;
                        m_setting.QuicksandColor02[1] = 0;
                        m_setting.QuicksandColor02[2] = 255;

                        //QuicksandColor03
                        m_setting.QuicksandColor03[0] = 0;
                        m_setting.QuicksandColor03[1] = 2;
                        m_setting.QuicksandColor03[2] = 255;

                        //QuicksandColor04
                        m_setting.QuicksandColor04[0] = 0;
                        m_setting.QuicksandColor04[1] = 255;
                        m_setting.QuicksandColor04[2] = 249;

                        //QuicksandColor05
                        m_setting.QuicksandColor05[0] = 0;
                        m_setting.QuicksandColor05[1] = 255;
                        m_setting.QuicksandColor05[2] = 8;

                        //QuicksandColor06
                        m_setting.QuicksandColor06[0] = 233;
                        m_setting.QuicksandColor06[1] = 255;
                        m_setting.QuicksandColor06[2] = 0;
                        #endregion

                        #region Current
                        //SingleColor
                        m_setting.Current_Sky[0] = 255;
                        // Current follows the StarryNight pattern of this preset: magenta sky and
                        // single stars, then red and magenta for the dual pair.
                        m_setting.Current_Sky[1] = 0;
                        m_setting.Current_Sky[2] = 255;

                        m_setting.Current_Stars_Single[0] = 255;
                        m_setting.Current_Stars_Single[1] = 0;
                        m_setting.Current_Stars_Single[2] = 255;
                        //DoubleColor01
                        m_setting.Current_Stars_Double01[0] = 255;
                        m_setting.Current_Stars_Double01[1] = 0;
                        m_setting.Current_Stars_Double01[2] = 0;

                        m_setting.Current_Stars_Double02[0] = 255;
                        m_setting.Current_Stars_Double02[1] = 0;
                        m_setting.Current_Stars_Double02[2] = 255;


                        // These four Current buttons take magenta, magenta, red and magenta, in
                        // the same order as the Current arrays.
                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region RainDrop
                        //SingleColor
                        m_setting.RainDrop_Sky[0] = 255;
                        // RainDrop finishes preset 2 with the same four triples as StarryNight and
                        // Current.
                        m_setting.RainDrop_Sky[1] = 0;
                        m_setting.RainDrop_Sky[2] = 255;

                        m_setting.RainDrop_Stars_Single[0] = 255;
                        m_setting.RainDrop_Stars_Single[1] = 0;
                        m_setting.RainDrop_Stars_Single[2] = 255;
                        //DoubleColor01
                        m_setting.RainDrop_Stars_Double01[0] = 255;
                        m_setting.RainDrop_Stars_Double01[1] = 0;
                        m_setting.RainDrop_Stars_Double01[2] = 0;

                        m_setting.RainDrop_Stars_Double02[0] = 255;
                        m_setting.RainDrop_Stars_Double02[1] = 0;
                        m_setting.RainDrop_Stars_Double02[2] = 255;


                        // After these brushes, every sky and single swatch on the page is magenta,
                        // except the Quicksand colors, which get no buttons here.
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                    }
                    // Ends preset 2; as with preset 1, this break is required for the switch to
                    // compile.
                    break;
                // Preset 3 uses (209, 80, 0) for every single color and sky triple. This value
                // matches neither dual color, so in each sky-based effect the sky and single
                // swatches differ from both dual swatches.
                case 3://TUF
                    {
                        #region Breathing
                        //SingleColor
                        m_setting.BreathingColor_Single[0] = 209;
                        // Green is 80 here, while the other presets use 0. This triple is the only
                        // place where the three presets differ in more than the blue slot.
                        m_setting.BreathingColor_Single[1] = 80;
                        m_setting.BreathingColor_Single[2] = 0;

                        //DoubleColor01
                        m_setting.BreathingColor_Double01[0] = 255;
                        m_setting.BreathingColor_Double01[1] = 0;
                        m_setting.BreathingColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.BreathingColor_Double02[0] = 255;
                        m_setting.BreathingColor_Double02[1] = 0;
                        m_setting.BreathingColor_Double02[2] = 255;



                        // The first brush takes (209, 80, 0) to match the stored triple. The two
                        // dual brushes keep the red and magenta that every preset shares.
                        RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Reactive

                        //SingleColor
                        m_setting.ReactiveColor_Single[0] = 209;
                        // Reactive copies the Breathing single color of this preset, so its red,
                        // green and blue slots get 209, 80 and 0.
                        m_setting.ReactiveColor_Single[1] = 80;
                        m_setting.ReactiveColor_Single[2] = 0;

                        //DoubleColor01
                        m_setting.ReactiveColor_Double01[0] = 255;
                        m_setting.ReactiveColor_Double01[1] = 0;
                        m_setting.ReactiveColor_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.ReactiveColor_Double02[0] = 255;
                        m_setting.ReactiveColor_Double02[1] = 0;
                        m_setting.ReactiveColor_Double02[2] = 255;

                        // The Reactive swatches mirror the Breathing ones in this preset: (209,
                        // 80, 0), then red, then magenta.
                        RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region StarryNight

                        //SingleColor
                        m_setting.StarryNight_Sky[0] = 209;
                        // Sky and single stars both take (209, 80, 0), so in this preset those two
                        // StarryNight swatches look the same and differ from both dual swatches.
                        m_setting.StarryNight_Sky[1] = 80;
                        m_setting.StarryNight_Sky[2] = 0;

                        m_setting.StarryNight_Stars_Single[0] = 209;
                        m_setting.StarryNight_Stars_Single[1] = 80;
                        m_setting.StarryNight_Stars_Single[2] = 0;

                        //DoubleColor01
                        m_setting.StarryNight_Stars_Double01[0] = 255;
                        m_setting.StarryNight_Stars_Double01[1] = 0;
                        m_setting.StarryNight_Stars_Double01[2] = 0;

                        //DoubleColor02
                        m_setting.StarryNight_Stars_Double02[0] = 255;
                        m_setting.StarryNight_Stars_Double02[1] = 0;
                        m_setting.StarryNight_Stars_Double02[2] = 255;


                        // The brush order sky, single stars, first dual, second dual matches the
                        // StarryNight arrays above.
                        RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion

                        #region Quicksand
                        //QuicksandColor01
                        m_setting.QuicksandColor01[0] = 255;
                        // Quicksand repeats the preset 1 and preset 2 values. Any edit here has to
                        // be copied into the other two cases by hand if all presets are to stay
                        // equal.
                        m_setting.QuicksandColor01[1] = 0;
                        m_setting.QuicksandColor01[2] = 16;

                        //QuicksandColor02
                        m_setting.QuicksandColor02[0] = 232;
                        m_setting.QuicksandColor02[1] = 0;
                        m_setting.QuicksandColor02[2] = 255;

                        //QuicksandColor03
                        m_setting.QuicksandColor03[0] = 0;
                        m_setting.QuicksandColor03[1] = 2;
                        m_setting.QuicksandColor03[2] = 255;

                        //QuicksandColor04
                        m_setting.QuicksandColor04[0] = 0;
                        m_setting.QuicksandColor04[1] = 255;
                        m_setting.QuicksandColor04[2] = 249;

                        //QuicksandColor05
                        m_setting.QuicksandColor05[0] = 0;
                        m_setting.QuicksandColor05[1] = 255;
                        m_setting.QuicksandColor05[2] = 8;

                        //QuicksandColor06
                        m_setting.QuicksandColor06[0] = 233;
                        m_setting.QuicksandColor06[1] = 255;
                        m_setting.QuicksandColor06[2] = 0;
                        #endregion

                        #region Current
                        //SingleColor
                        m_setting.Current_Sky[0] = 209;
                        // Current takes the StarryNight values of this preset: (209, 80, 0) for
                        // sky and single stars, then red and magenta for the dual pair.
                        m_setting.Current_Sky[1] = 80;
                        m_setting.Current_Sky[2] = 0;

                        m_setting.Current_Stars_Single[0] = 209;
                        m_setting.Current_Stars_Single[1] = 80;
                        m_setting.Current_Stars_Single[2] = 0;
                        //DoubleColor01
                        m_setting.Current_Stars_Double01[0] = 255;
                        m_setting.Current_Stars_Double01[1] = 0;
                        m_setting.Current_Stars_Double01[2] = 0;

                        m_setting.Current_Stars_Double02[0] = 255;
                        m_setting.Current_Stars_Double02[1] = 0;
                        m_setting.Current_Stars_Double02[2] = 255;


                        // The four Current buttons get brushes built from the same literals as the
                        // Current arrays just written.
                        RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                        #region RainDrop
                        //SingleColor
                        m_setting.RainDrop_Sky[0] = 209;
                        // RainDrop is the last group written in preset 3, again with (209, 80, 0)
                        // for sky and single stars and the shared dual pair.
                        m_setting.RainDrop_Sky[1] = 80;
                        m_setting.RainDrop_Sky[2] = 0;

                        m_setting.RainDrop_Stars_Single[0] = 209;
                        m_setting.RainDrop_Stars_Single[1] = 80;
                        m_setting.RainDrop_Stars_Single[2] = 0;
                        //DoubleColor01
                        m_setting.RainDrop_Stars_Double01[0] = 255;
                        m_setting.RainDrop_Stars_Double01[1] = 0;
                        m_setting.RainDrop_Stars_Double01[2] = 0;

                        m_setting.RainDrop_Stars_Double02[0] = 255;
                        m_setting.RainDrop_Stars_Double02[1] = 0;
                        m_setting.RainDrop_Stars_Double02[2] = 255;


                        // These are the last brushes the method sets. After them, both the stored
                        // arrays and the visible swatches reflect preset 3, except the Quicksand
                        // colors, which have no buttons here.
                        RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(209, 80, 0));
                        RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 0));
                        RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb(255, 0, 255));
                        #endregion
                    }
                    // Ends the final case. No save, send or refresh call follows within this
                    // method; it only changes m_setting and the button backgrounds.
                    break;
            }
        }
    }
}
