/*
 * Loads the preset effect colors for the selected profile and repaints the matching color buttons.
 * ProfileInitial reads the profile index from MainPage and, for each of five profiles, writes red,
 * green and blue values into the m_setting arrays. It then sets the matching buttons to the same
 * colors, so the stored values and the swatches the user sees agree. Across the five profiles only
 * one base color changes: the single breathing and reactive colors and the three sky colors. All
 * other preset values are the same in every case, and an index with no case changes neither
 * m_setting nor any button.
 */
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Xml.Schema;

namespace DordeLix
{
    public partial class Lighting : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Runs the switch below and returns nothing; its only effects are writes into m_setting
        /// arrays and new Background brushes on named buttons. Each array is written at indexes 0,
        /// 1 and 2, so every array must hold at least three elements or the write throws
        /// IndexOutOfRangeException before the rest of the case runs. The method sets Background on
        /// WPF controls, so it has to run on the thread that owns those controls. Calling it twice
        /// for the same profile gives the same result, because every value it writes is a literal.
        /// </summary>
        private void ProfileInitial()
        {
            // The index is read once per call. There is no default branch, so a value other than
            // the five listed cases skips the whole switch, and earlier m_setting values and
            // button colors stay as they were.
            switch (MainPage.getInstance().iProfileIndex)
            {
                // This profile's base color is pure red, 255, 0, 0. It is used for the single
                // breathing color, the single reactive color and all three sky colors, and it also
                // equals every Double01 value, so here the single color and the first of the two
                // double colors match.
                case INDEX_PROFILE.Default_Shinya:
                    //================================breathing
                    m_setting.BreathingColor_Single[0] = 255;
                    // Index 0 is red, 1 is green and 2 is blue, the same order as the
                    // Color.FromRgb arguments below. For example, the triplet 255, 0, 0 stored
                    // here becomes the brush FromRgb(255, 0, 0).
                    m_setting.BreathingColor_Single[1] = 0;
                    m_setting.BreathingColor_Single[2] = 0;
                    // Double01 and Double02 are stored separately from the single color. They are
                    // 255, 0, 0 and 255, 0, 255 in every profile, so switching profiles never
                    // changes the two-color presets.
                    m_setting.BreathingColor_Double01[0] = 255;
                    m_setting.BreathingColor_Double01[1] = 0;
                    m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255;
                    m_setting.BreathingColor_Double02[1] = 0;
                    m_setting.BreathingColor_Double02[2] = 255;
                    // Each brush repeats the triplet just stored in m_setting. If a maintainer
                    // changes one side without the other, the button shows a color different from
                    // the one saved. Color.FromRgb builds an opaque color with alpha 255, and its
                    // byte arguments limit each literal to 0 through 255.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    // A fresh SolidColorBrush is created for each button, so no brush object is
                    // shared between buttons by this method.
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Reactive
                    m_setting.ReactiveColor_Single[0] = 255;
                    // Reactive repeats the breathing layout. The single color takes the profile
                    // base color, here red, while Double01 and Double02 keep the fixed red and
                    // 255, 0, 255 pair.
                    m_setting.ReactiveColor_Single[1] = 0;
                    m_setting.ReactiveColor_Single[2] = 0;
                    m_setting.ReactiveColor_Double01[0] = 255;
                    m_setting.ReactiveColor_Double01[1] = 0;
                    m_setting.ReactiveColor_Double01[2] = 0;
                    m_setting.ReactiveColor_Double02[0] = 255;
                    m_setting.ReactiveColor_Double02[1] = 0;
                    m_setting.ReactiveColor_Double02[2] = 255;
                    // These three brushes mirror the reactive triplets in the same order: single,
                    // Double01, Double02.
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Starry Night
                    m_setting.StarryNight_Sky[0] = 255;
                    // Starry Night keeps two single-mode colors. The sky takes the profile base
                    // color, red here, and the single star color is fixed at 244, 0, 192 in every
                    // profile.
                    m_setting.StarryNight_Sky[1] = 0;
                    m_setting.StarryNight_Sky[2] = 0;
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0;
                    m_setting.StarryNight_Stars_Single[2] = 192;
                    // The double star colors use the same fixed red and 255, 0, 255 pair as
                    // breathing and reactive, so one pair of values is repeated in five places per
                    // profile.
                    m_setting.StarryNight_Stars_Double01[0] = 255;
                    m_setting.StarryNight_Stars_Double01[1] = 0;
                    m_setting.StarryNight_Stars_Double01[2] = 0;
                    m_setting.StarryNight_Stars_Double02[0] = 255;
                    m_setting.StarryNight_Stars_Double02[1] = 0;
                    m_setting.StarryNight_Stars_Double02[2] = 255;
                    // Starry Night has four buttons: sky and stars for single mode and one button
                    // for each double color. Sky and stars get separate brushes because they hold
                    // different triplets, 255, 0, 0 against 244, 0, 192 in this profile.
                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Quicksand
                    m_setting.QuicksandColor01[0] = 255;
                    // The six Quicksand colors are the same in all five profiles. To change a
                    // Quicksand preset, a maintainer has to edit it in each case.
                    m_setting.QuicksandColor01[1] = 0;
                    m_setting.QuicksandColor01[2] = 16;
                    m_setting.QuicksandColor02[0] = 232;
                    m_setting.QuicksandColor02[1] = 0;
                    m_setting.QuicksandColor02[2] = 255;
                    m_setting.QuicksandColor03[0] = 0;
                    m_setting.QuicksandColor03[1] = 2;
                    m_setting.QuicksandColor03[2] = 255;
                    m_setting.QuicksandColor04[0] = 0;
                    m_setting.QuicksandColor04[1] = 255;
                    m_setting.QuicksandColor04[2] = 249;
                    m_setting.QuicksandColor05[0] = 0;
                    m_setting.QuicksandColor05[1] = 255;
                    m_setting.QuicksandColor05[2] = 8;
                    // This block writes only m_setting and sets no button Background. Unlike the
                    // other effects, Quicksand swatches are not repainted by this method and keep
                    // whatever brush they had before.
                    m_setting.QuicksandColor06[0] = 233;
                    m_setting.QuicksandColor06[1] = 255;
                    m_setting.QuicksandColor06[2] = 0;

                    //================================Stars - Current
                    m_setting.Current_Sky[0] = 255;
                    // Current uses the same four values as Starry Night: the sky takes the profile
                    // base color, and the stars keep 244, 0, 192 for single mode and the fixed
                    // pair for double mode. The two effects are stored in separate arrays, so
                    // editing one does not change the other.
                    m_setting.Current_Sky[1] = 0;
                    m_setting.Current_Sky[2] = 0;
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0;
                    m_setting.Current_Stars_Single[2] = 192;
                    m_setting.Current_Stars_Double01[0] = 255;
                    m_setting.Current_Stars_Double01[1] = 0;
                    m_setting.Current_Stars_Double01[2] = 0;
                    m_setting.Current_Stars_Double02[0] = 255;
                    m_setting.Current_Stars_Double02[1] = 0;
                    m_setting.Current_Stars_Double02[2] = 255;
                    // The Current buttons follow the Starry Night pattern: a sky swatch, a
                    // single-stars swatch and two double swatches, each set from the triplet
                    // stored just above.
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - RainDrop
                    m_setting.RainDrop_Sky[0] = 255;
                    // RainDrop is the third effect with the sky, single stars and double stars
                    // layout. It receives the same values as Starry Night and Current, with the
                    // sky set to the profile base color.
                    m_setting.RainDrop_Sky[1] = 0;
                    m_setting.RainDrop_Sky[2] = 0;
                    m_setting.RainDrop_Stars_Single[0] = 244;
                    m_setting.RainDrop_Stars_Single[1] = 0;
                    m_setting.RainDrop_Stars_Single[2] = 192;
                    m_setting.RainDrop_Stars_Double01[0] = 255;
                    m_setting.RainDrop_Stars_Double01[1] = 0;
                    m_setting.RainDrop_Stars_Double01[2] = 0;
                    m_setting.RainDrop_Stars_Double02[0] = 255;
                    m_setting.RainDrop_Stars_Double02[1] = 0;
                    m_setting.RainDrop_Stars_Double02[2] = 255;
                    // These four RainDrop brushes complete the case. After this line every
                    // m_setting array touched by this profile and every button it paints hold
                    // matching colors.
                    RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    // C# does not allow control to fall from one case into the next, so each
                    // profile needs its own break, and the Pink values cannot be reached from
                    // here.
                    break;

                // Pink's base color is 255, 0, 255, which equals every Double02 value. In this
                // profile the single color therefore matches the second double color instead of
                // the first.
                case INDEX_PROFILE.Pink:
                    //================================breathing
                    m_setting.BreathingColor_Single[0] = 255;
                    m_setting.BreathingColor_Single[1] = 0;
                    // Only the blue channel differs from Default_Shinya's single color: 255 here
                    // instead of 0. The Double01 and Double02 values below are unchanged.
                    m_setting.BreathingColor_Single[2] = 255;
                    m_setting.BreathingColor_Double01[0] = 255;
                    m_setting.BreathingColor_Double01[1] = 0;
                    m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255;
                    m_setting.BreathingColor_Double02[1] = 0;
                    m_setting.BreathingColor_Double02[2] = 255;
                    // The single breathing swatch now shows 255, 0, 255, matching the triplet
                    // above. The two double swatches keep the fixed colors.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Reactive
                    m_setting.ReactiveColor_Single[0] = 255;
                    // The reactive single color follows the profile base color again, so breathing
                    // and reactive single colors stay equal in every profile.
                    m_setting.ReactiveColor_Single[1] = 0;
                    m_setting.ReactiveColor_Single[2] = 255;
                    m_setting.ReactiveColor_Double01[0] = 255;
                    m_setting.ReactiveColor_Double01[1] = 0;
                    m_setting.ReactiveColor_Double01[2] = 0;
                    m_setting.ReactiveColor_Double02[0] = 255;
                    m_setting.ReactiveColor_Double02[1] = 0;
                    m_setting.ReactiveColor_Double02[2] = 255;
                    // These brushes mirror the reactive triplets; only the first differs from the
                    // Default_Shinya case.
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Starry Night
                    m_setting.StarryNight_Sky[0] = 255;
                    m_setting.StarryNight_Sky[1] = 0;
                    // The sky takes 255, 0, 255. The star colors below are identical to the
                    // Default_Shinya values.
                    m_setting.StarryNight_Sky[2] = 255;
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0;
                    m_setting.StarryNight_Stars_Single[2] = 192;
                    m_setting.StarryNight_Stars_Double01[0] = 255;
                    m_setting.StarryNight_Stars_Double01[1] = 0;
                    m_setting.StarryNight_Stars_Double01[2] = 0;
                    m_setting.StarryNight_Stars_Double02[0] = 255;
                    m_setting.StarryNight_Stars_Double02[1] = 0;
                    m_setting.StarryNight_Stars_Double02[2] = 255;
                    // The sky swatch takes the new base color while the star swatches repeat the
                    // fixed values.
                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Quicksand
                    m_setting.QuicksandColor01[0] = 255;
                    // These are the same six Quicksand triplets as in Default_Shinya, written
                    // again because each case sets every array itself instead of sharing a common
                    // block.
                    m_setting.QuicksandColor01[1] = 0;
                    m_setting.QuicksandColor01[2] = 16;
                    m_setting.QuicksandColor02[0] = 232;
                    m_setting.QuicksandColor02[1] = 0;
                    m_setting.QuicksandColor02[2] = 255;
                    m_setting.QuicksandColor03[0] = 0;
                    m_setting.QuicksandColor03[1] = 2;
                    m_setting.QuicksandColor03[2] = 255;
                    m_setting.QuicksandColor04[0] = 0;
                    m_setting.QuicksandColor04[1] = 255;
                    m_setting.QuicksandColor04[2] = 249;
                    m_setting.QuicksandColor05[0] = 0;
                    m_setting.QuicksandColor05[1] = 255;
                    m_setting.QuicksandColor05[2] = 8;
                    m_setting.QuicksandColor06[0] = 233;
                    m_setting.QuicksandColor06[1] = 255;
                    m_setting.QuicksandColor06[2] = 0;

                    //================================Stars - Current
                    m_setting.Current_Sky[0] = 255;
                    m_setting.Current_Sky[1] = 0;
                    // The Current sky matches the Pink base color, 255, 0, 255, like the other two
                    // skies.
                    m_setting.Current_Sky[2] = 255;
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0;
                    m_setting.Current_Stars_Single[2] = 192;
                    m_setting.Current_Stars_Double01[0] = 255;
                    m_setting.Current_Stars_Double01[1] = 0;
                    m_setting.Current_Stars_Double01[2] = 0;
                    m_setting.Current_Stars_Double02[0] = 255;
                    m_setting.Current_Stars_Double02[1] = 0;
                    m_setting.Current_Stars_Double02[2] = 255;
                    // The Current swatches mirror the Current arrays, with only the sky differing
                    // from the previous profile.
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - RainDrop
                    m_setting.RainDrop_Sky[0] = 255;
                    m_setting.RainDrop_Sky[1] = 0;
                    // The RainDrop sky also takes 255, 0, 255, so all three skies stay equal
                    // within a profile.
                    m_setting.RainDrop_Sky[2] = 255;
                    m_setting.RainDrop_Stars_Single[0] = 244;
                    m_setting.RainDrop_Stars_Single[1] = 0;
                    m_setting.RainDrop_Stars_Single[2] = 192;
                    m_setting.RainDrop_Stars_Double01[0] = 255;
                    m_setting.RainDrop_Stars_Double01[1] = 0;
                    m_setting.RainDrop_Stars_Double01[2] = 0;
                    m_setting.RainDrop_Stars_Double02[0] = 255;
                    m_setting.RainDrop_Stars_Double02[1] = 0;
                    m_setting.RainDrop_Stars_Double02[2] = 255;
                    // The RainDrop swatches mirror the arrays above. After this line the Pink case
                    // has written the same set of arrays and buttons as the Default_Shinya case.
                    RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    // This break ends the Pink case; no code runs between it and the next label.
                    break;
                // Blue's base color is 0, 0, 255, with red and green at zero. Unlike the
                // Default_Shinya and Pink bases, it shares no triplet with Double01 or Double02.
                case INDEX_PROFILE.Blue:
                    //================================breathing
                    m_setting.BreathingColor_Single[0] = 0;
                    // Index 0 written as 0 is the first case where the single color's red channel
                    // is off, showing that the first array slot is red.
                    m_setting.BreathingColor_Single[1] = 0;
                    m_setting.BreathingColor_Single[2] = 255;
                    m_setting.BreathingColor_Double01[0] = 255;
                    m_setting.BreathingColor_Double01[1] = 0;
                    m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255;
                    m_setting.BreathingColor_Double02[1] = 0;
                    m_setting.BreathingColor_Double02[2] = 255;
                    // The brush FromRgb(0, 0, 255) matches the stored triplet 0, 0, 255 channel
                    // for channel.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(0, 0, 255));
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Reactive
                    m_setting.ReactiveColor_Single[0] = 0;
                    // The reactive single color repeats the blue base; the two double colors below
                    // stay at their fixed values.
                    m_setting.ReactiveColor_Single[1] = 0;
                    m_setting.ReactiveColor_Single[2] = 255;
                    m_setting.ReactiveColor_Double01[0] = 255;
                    m_setting.ReactiveColor_Double01[1] = 0;
                    m_setting.ReactiveColor_Double01[2] = 0;
                    m_setting.ReactiveColor_Double02[0] = 255;
                    m_setting.ReactiveColor_Double02[1] = 0;
                    m_setting.ReactiveColor_Double02[2] = 255;
                    // These are the reactive swatches for the Blue profile, set in the same order
                    // as the arrays.
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(0, 0, 255));
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Starry Night
                    m_setting.StarryNight_Sky[0] = 0;
                    // The Starry Night sky becomes blue while the stars keep 244, 0, 192, so sky
                    // and stars differ in all three channels here.
                    m_setting.StarryNight_Sky[1] = 0;
                    m_setting.StarryNight_Sky[2] = 255;
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0;
                    m_setting.StarryNight_Stars_Single[2] = 192;
                    m_setting.StarryNight_Stars_Double01[0] = 255;
                    m_setting.StarryNight_Stars_Double01[1] = 0;
                    m_setting.StarryNight_Stars_Double01[2] = 0;
                    m_setting.StarryNight_Stars_Double02[0] = 255;
                    m_setting.StarryNight_Stars_Double02[1] = 0;
                    m_setting.StarryNight_Stars_Double02[2] = 255;
                    // The sky swatch is blue; the star and double swatches repeat the fixed
                    // colors.
                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 0, 255));
                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Quicksand
                    m_setting.QuicksandColor01[0] = 255;
                    // Quicksand is again identical to the earlier cases, so no profile changes it.
                    m_setting.QuicksandColor01[1] = 0;
                    m_setting.QuicksandColor01[2] = 16;
                    m_setting.QuicksandColor02[0] = 232;
                    m_setting.QuicksandColor02[1] = 0;
                    m_setting.QuicksandColor02[2] = 255;
                    m_setting.QuicksandColor03[0] = 0;
                    m_setting.QuicksandColor03[1] = 2;
                    m_setting.QuicksandColor03[2] = 255;
                    m_setting.QuicksandColor04[0] = 0;
                    m_setting.QuicksandColor04[1] = 255;
                    m_setting.QuicksandColor04[2] = 249;
                    m_setting.QuicksandColor05[0] = 0;
                    m_setting.QuicksandColor05[1] = 255;
                    m_setting.QuicksandColor05[2] = 8;
                    m_setting.QuicksandColor06[0] = 233;
                    m_setting.QuicksandColor06[1] = 255;
                    m_setting.QuicksandColor06[2] = 0;

                    //================================Stars - Current
                    m_setting.Current_Sky[0] = 0;
                    // The Current sky uses the blue base; the stars and double values below are
                    // unchanged.
                    m_setting.Current_Sky[1] = 0;
                    m_setting.Current_Sky[2] = 255;
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0;
                    m_setting.Current_Stars_Single[2] = 192;
                    m_setting.Current_Stars_Double01[0] = 255;
                    m_setting.Current_Stars_Double01[1] = 0;
                    m_setting.Current_Stars_Double01[2] = 0;
                    m_setting.Current_Stars_Double02[0] = 255;
                    m_setting.Current_Stars_Double02[1] = 0;
                    m_setting.Current_Stars_Double02[2] = 255;
                    // The Current swatches mirror the blue sky and the fixed star colors.
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 0, 255));
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - RainDrop
                    m_setting.RainDrop_Sky[0] = 0;
                    // The RainDrop sky uses the blue base, the last place this case changes from
                    // the fixed presets.
                    m_setting.RainDrop_Sky[1] = 0;
                    m_setting.RainDrop_Sky[2] = 255;
                    m_setting.RainDrop_Stars_Single[0] = 244;
                    m_setting.RainDrop_Stars_Single[1] = 0;
                    m_setting.RainDrop_Stars_Single[2] = 192;
                    m_setting.RainDrop_Stars_Double01[0] = 255;
                    m_setting.RainDrop_Stars_Double01[1] = 0;
                    m_setting.RainDrop_Stars_Double01[2] = 0;
                    m_setting.RainDrop_Stars_Double02[0] = 255;
                    m_setting.RainDrop_Stars_Double02[1] = 0;
                    m_setting.RainDrop_Stars_Double02[2] = 255;
                    // The RainDrop swatches complete the Blue case with the same four-button
                    // pattern.
                    RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 0, 255));
                    RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    // This break ends the Blue case.
                    break;
                // Green's base color is 0, 255, 0, with only the middle array slot, green, at full
                // value.
                case INDEX_PROFILE.Green:
                    //================================breathing
                    m_setting.BreathingColor_Single[0] = 0;
                    // Index 1 is green, so 255 here matches the second FromRgb argument in the
                    // brush below.
                    m_setting.BreathingColor_Single[1] = 255;
                    m_setting.BreathingColor_Single[2] = 0;
                    m_setting.BreathingColor_Double01[0] = 255;
                    m_setting.BreathingColor_Double01[1] = 0;
                    m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255;
                    m_setting.BreathingColor_Double02[1] = 0;
                    m_setting.BreathingColor_Double02[2] = 255;
                    // The Green single breathing swatch is FromRgb(0, 255, 0); the double swatches
                    // are unchanged.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(0, 255, 0));
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Reactive
                    m_setting.ReactiveColor_Single[0] = 0;
                    // The reactive single color follows the green base, as in every profile.
                    m_setting.ReactiveColor_Single[1] = 255;
                    m_setting.ReactiveColor_Single[2] = 0;
                    m_setting.ReactiveColor_Double01[0] = 255;
                    m_setting.ReactiveColor_Double01[1] = 0;
                    m_setting.ReactiveColor_Double01[2] = 0;
                    m_setting.ReactiveColor_Double02[0] = 255;
                    m_setting.ReactiveColor_Double02[1] = 0;
                    m_setting.ReactiveColor_Double02[2] = 255;
                    // These are the reactive swatches for the Green profile, mirroring the three
                    // triplets just stored.
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(0, 255, 0));
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Starry Night
                    m_setting.StarryNight_Sky[0] = 0;
                    // The Starry Night sky becomes green; the star triplets below are the fixed
                    // values.
                    m_setting.StarryNight_Sky[1] = 255;
                    m_setting.StarryNight_Sky[2] = 0;
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0;
                    m_setting.StarryNight_Stars_Single[2] = 192;
                    m_setting.StarryNight_Stars_Double01[0] = 255;
                    m_setting.StarryNight_Stars_Double01[1] = 0;
                    m_setting.StarryNight_Stars_Double01[2] = 0;
                    m_setting.StarryNight_Stars_Double02[0] = 255;
                    m_setting.StarryNight_Stars_Double02[1] = 0;
                    m_setting.StarryNight_Stars_Double02[2] = 255;
                    // The sky swatch shows green while the star and double swatches keep their
                    // fixed colors.
                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 255, 0));
                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Quicksand
                    m_setting.QuicksandColor01[0] = 255;
                    // Quicksand receives the same six triplets as in the other cases.
                    m_setting.QuicksandColor01[1] = 0;
                    m_setting.QuicksandColor01[2] = 16;
                    m_setting.QuicksandColor02[0] = 232;
                    m_setting.QuicksandColor02[1] = 0;
                    m_setting.QuicksandColor02[2] = 255;
                    m_setting.QuicksandColor03[0] = 0;
                    m_setting.QuicksandColor03[1] = 2;
                    m_setting.QuicksandColor03[2] = 255;
                    m_setting.QuicksandColor04[0] = 0;
                    m_setting.QuicksandColor04[1] = 255;
                    m_setting.QuicksandColor04[2] = 249;
                    m_setting.QuicksandColor05[0] = 0;
                    m_setting.QuicksandColor05[1] = 255;
                    m_setting.QuicksandColor05[2] = 8;
                    m_setting.QuicksandColor06[0] = 233;
                    m_setting.QuicksandColor06[1] = 255;
                    m_setting.QuicksandColor06[2] = 0;

                    //================================Stars - Current
                    m_setting.Current_Sky[0] = 0;
                    // The Current sky uses the green base color.
                    m_setting.Current_Sky[1] = 255;
                    m_setting.Current_Sky[2] = 0;
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0;
                    m_setting.Current_Stars_Single[2] = 192;
                    m_setting.Current_Stars_Double01[0] = 255;
                    m_setting.Current_Stars_Double01[1] = 0;
                    m_setting.Current_Stars_Double01[2] = 0;
                    m_setting.Current_Stars_Double02[0] = 255;
                    m_setting.Current_Stars_Double02[1] = 0;
                    m_setting.Current_Stars_Double02[2] = 255;
                    // The Current swatches mirror the green sky and the fixed star colors.
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 255, 0));
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - RainDrop
                    m_setting.RainDrop_Sky[0] = 0;
                    // The RainDrop sky uses the green base color.
                    m_setting.RainDrop_Sky[1] = 255;
                    m_setting.RainDrop_Sky[2] = 0;
                    m_setting.RainDrop_Stars_Single[0] = 244;
                    m_setting.RainDrop_Stars_Single[1] = 0;
                    m_setting.RainDrop_Stars_Single[2] = 192;
                    m_setting.RainDrop_Stars_Double01[0] = 255;
                    m_setting.RainDrop_Stars_Double01[1] = 0;
                    m_setting.RainDrop_Stars_Double01[2] = 0;
                    m_setting.RainDrop_Stars_Double02[0] = 255;
                    m_setting.RainDrop_Stars_Double02[1] = 0;
                    m_setting.RainDrop_Stars_Double02[2] = 255;
                    // The RainDrop swatches finish the Green case.
                    RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(0, 255, 0));
                    RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    // This break ends the Green case.
                    break;

                // Yellow's base color is 255, 255, 0, with red and green both full and blue off.
                // It is the only base color here with two channels at full value.
                case INDEX_PROFILE.Yellow:
                    //================================breathing
                    m_setting.BreathingColor_Single[0] = 255;
                    // Both index 0 and index 1 are 255, so the brush below is FromRgb(255, 255,
                    // 0).
                    m_setting.BreathingColor_Single[1] = 255;
                    m_setting.BreathingColor_Single[2] = 0;
                    m_setting.BreathingColor_Double01[0] = 255;
                    m_setting.BreathingColor_Double01[1] = 0;
                    m_setting.BreathingColor_Double01[2] = 0;
                    m_setting.BreathingColor_Double02[0] = 255;
                    m_setting.BreathingColor_Double02[1] = 0;
                    m_setting.BreathingColor_Double02[2] = 255;
                    // The single breathing swatch shows yellow; the double swatches keep the fixed
                    // red and 255, 0, 255.
                    RbtnSingleColor_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 255, 0));
                    RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Reactive
                    m_setting.ReactiveColor_Single[0] = 255;
                    // The reactive single color matches the yellow base, keeping breathing and
                    // reactive single colors equal.
                    m_setting.ReactiveColor_Single[1] = 255;
                    m_setting.ReactiveColor_Single[2] = 0;
                    m_setting.ReactiveColor_Double01[0] = 255;
                    m_setting.ReactiveColor_Double01[1] = 0;
                    m_setting.ReactiveColor_Double01[2] = 0;
                    m_setting.ReactiveColor_Double02[0] = 255;
                    m_setting.ReactiveColor_Double02[1] = 0;
                    m_setting.ReactiveColor_Double02[2] = 255;
                    // These are the reactive swatches for the Yellow profile, in single, Double01,
                    // Double02 order.
                    RbtnSingleColor_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 255, 0));
                    RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Starry Night
                    m_setting.StarryNight_Sky[0] = 255;
                    // The Starry Night sky becomes yellow; the star triplets below stay fixed.
                    m_setting.StarryNight_Sky[1] = 255;
                    m_setting.StarryNight_Sky[2] = 0;
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0;
                    m_setting.StarryNight_Stars_Single[2] = 192;
                    m_setting.StarryNight_Stars_Double01[0] = 255;
                    m_setting.StarryNight_Stars_Double01[1] = 0;
                    m_setting.StarryNight_Stars_Double01[2] = 0;
                    m_setting.StarryNight_Stars_Double02[0] = 255;
                    m_setting.StarryNight_Stars_Double02[1] = 0;
                    m_setting.StarryNight_Stars_Double02[2] = 255;
                    // The sky swatch shows yellow while the star and double swatches repeat the
                    // fixed colors.
                    RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 255, 0));
                    RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - Quicksand
                    m_setting.QuicksandColor01[0] = 255;
                    // Quicksand is written with the same six triplets as in the four earlier
                    // cases.
                    m_setting.QuicksandColor01[1] = 0;
                    m_setting.QuicksandColor01[2] = 16;
                    m_setting.QuicksandColor02[0] = 232;
                    m_setting.QuicksandColor02[1] = 0;
                    m_setting.QuicksandColor02[2] = 255;
                    m_setting.QuicksandColor03[0] = 0;
                    m_setting.QuicksandColor03[1] = 2;
                    m_setting.QuicksandColor03[2] = 255;
                    m_setting.QuicksandColor04[0] = 0;
                    m_setting.QuicksandColor04[1] = 255;
                    m_setting.QuicksandColor04[2] = 249;
                    m_setting.QuicksandColor05[0] = 0;
                    m_setting.QuicksandColor05[1] = 255;
                    m_setting.QuicksandColor05[2] = 8;
                    m_setting.QuicksandColor06[0] = 233;
                    m_setting.QuicksandColor06[1] = 255;
                    m_setting.QuicksandColor06[2] = 0;

                    //================================Stars - Current
                    m_setting.Current_Sky[0] = 255;
                    // The Current sky uses the yellow base color.
                    m_setting.Current_Sky[1] = 255;
                    m_setting.Current_Sky[2] = 0;
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0;
                    m_setting.Current_Stars_Single[2] = 192;
                    m_setting.Current_Stars_Double01[0] = 255;
                    m_setting.Current_Stars_Double01[1] = 0;
                    m_setting.Current_Stars_Double01[2] = 0;
                    m_setting.Current_Stars_Double02[0] = 255;
                    m_setting.Current_Stars_Double02[1] = 0;
                    m_setting.Current_Stars_Double02[2] = 255;
                    // The Current swatches mirror the yellow sky and the fixed star colors.
                    RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 255, 0));
                    RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));

                    //================================Stars - RainDrop
                    m_setting.RainDrop_Sky[0] = 255;
                    // The RainDrop sky uses the yellow base color.
                    m_setting.RainDrop_Sky[1] = 255;
                    m_setting.RainDrop_Sky[2] = 0;
                    m_setting.RainDrop_Stars_Single[0] = 244;
                    m_setting.RainDrop_Stars_Single[1] = 0;
                    m_setting.RainDrop_Stars_Single[2] = 192;
                    m_setting.RainDrop_Stars_Double01[0] = 255;
                    m_setting.RainDrop_Stars_Double01[1] = 0;
                    m_setting.RainDrop_Stars_Double01[2] = 0;
                    m_setting.RainDrop_Stars_Double02[0] = 255;
                    m_setting.RainDrop_Stars_Double02[1] = 0;
                    m_setting.RainDrop_Stars_Double02[2] = 255;
                    // The last four swatches mirror the RainDrop arrays, so the Yellow case leaves
                    // stored and shown colors matching.
                    RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(
                        Color.FromRgb(255, 255, 0));
                    RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(
                        Color.FromRgb(244, 0, 192));
                    RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 0));
                    RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(
                        Color.FromRgb(255, 0, 255));
                    // This ends the final case. Any profile index beyond these five reaches no
                    // code in this switch.
                    break;
            }
        }
    }
}
