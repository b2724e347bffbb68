/*
 * Resets the lighting page's per-effect colours to a fixed preset chosen by the active profile
 * number, which is read once from MainPage.getInstance().iProfileIndex. Each of the five cases
 * writes red, green and blue values into the colour arrays held by m_setting, and for every effect
 * colour except the six Quicksand entries it gives the matching radio button a SolidColorBrush of
 * the same RGB. The arrays and the button backgrounds are filled side by side, so the stored
 * values and what the page shows agree only as long as both are edited together. Any profile
 * number outside 1 to 5 leaves every array and every brush unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace IxdaDex
{
    public partial class Lighting : UserControl
    {                             
        /// <summary>
        /// Called with no arguments and returns nothing; its whole effect is the writes into
        /// m_setting arrays and into the Background of the page's named radio buttons, so callers
        /// that need the page to reflect a profile's defaults must call it after the profile index
        /// is set.
        /// </summary>
        private void ProfileInitial(){
            // The profile index is fetched once here and decides the single case that runs; there
            // is no default branch, so 0, negative values or anything above 5 fall through the
            // switch and leave the previous colours in place.
            switch (MainPage.getInstance().iProfileIndex)
            {                
                // Profile 1 uses pure red (255,0,0) as the single colour for breathing, reactive
                // and every sky, but gives the single star colour its own value, 244,0,192, which
                // no other profile does.
                case 1 :
                    // Each colour array is indexed as [0] red, [1] green, [2] blue, the same order
                    // as the arguments to Color.FromRgb below; 255,0,0 here pairs with
                    // FromRgb(0xff, 0x00, 0x00) on the breathing button.
                    m_setting.BreathingColor_Single[0] = 255;
                    m_setting.BreathingColor_Single[1] = 0x0;
                    m_setting.BreathingColor_Single[2] = 0;

                    // The first double colour, 210,72,45, is written identically in all five
                    // profiles, so switching profiles never alters it.
                    m_setting.BreathingColor_Double01[0] = 210;
                    m_setting.BreathingColor_Double01[1] = 72;
                    m_setting.BreathingColor_Double01[2] = 45;

                    // The second double colour, 120,130,135, is likewise the same in every
                    // profile; only the single and sky colours differ between cases.
                    m_setting.BreathingColor_Double02[0] = 120;
                    m_setting.BreathingColor_Double02[1] = 130;
                    m_setting.BreathingColor_Double02[2] = 135;

                    // Each assignment builds a new SolidColorBrush from the same RGB just stored,
                    // so the button shows the stored colour; 0xff,0x00,0x00 is 255,0,0, matching
                    // BreathingColor_Single.
                    this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x00));                    
                    // The byte casts are needed because Color.FromRgb takes byte arguments and the
                    // decimal literals 210, 72 and 45 are int; all three fit in 0 to 255, so the
                    // casts keep every value.
                    this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // The reactive effect gets the same three colours as breathing in every
                    // profile, but it has its own arrays, so editing one effect's preset here does
                    // not change the other.
                    m_setting.ReactiveColor_Single[0] = 255;
                    m_setting.ReactiveColor_Single[1] = 0x00;
                    m_setting.ReactiveColor_Single[2] = 0;

                    m_setting.ReactiveColor_Double01[0] = 210;
                    m_setting.ReactiveColor_Double01[1] = 72;
                    m_setting.ReactiveColor_Double01[2] = 45;

                    m_setting.ReactiveColor_Double02[0] = 120;
                    m_setting.ReactiveColor_Double02[1] = 130;
                    m_setting.ReactiveColor_Double02[2] = 135;

                    // Reactive buttons mirror the reactive arrays just written; a change to
                    // ReactiveColor_Single must be repeated in this FromRgb call or the button
                    // will show a different colour from the one stored.
                    this.RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x00));
                    this.RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // StarryNight keeps separate sky and star colours; in this profile the sky
                    // takes the profile's single colour, 255,0,0.
                    m_setting.StarryNight_Sky[0] = 255;
                    m_setting.StarryNight_Sky[1] = 0x00;
                    m_setting.StarryNight_Sky[2] = 0;

                    // The single star colour 244,0,192 is the one place in profile 1 where a
                    // colour departs from the profile's single colour; the button below writes it
                    // in hex as 0xf4, 0x00, 0xc0, which is the same 244, 0, 192.
                    m_setting.StarryNight_Stars_Single[0] = 244;
                    m_setting.StarryNight_Stars_Single[1] = 0x00;
                    m_setting.StarryNight_Stars_Single[2] = 192;

                    // The two star double colours repeat the 210,72,45 and 120,130,135 pair used
                    // by every effect with double colours.
                    m_setting.StarryNight_Stars_Double01[0] = 210;
                    m_setting.StarryNight_Stars_Double01[1] = 72;
                    m_setting.StarryNight_Stars_Double01[2] = 45;

                    m_setting.StarryNight_Stars_Double02[0] = 120;
                    m_setting.StarryNight_Stars_Double02[1] = 130;
                    m_setting.StarryNight_Stars_Double02[2] = 135;

                    // Four StarryNight buttons are refreshed: sky, single star, and the two star
                    // double colours, each matching the array written above it.
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x00));
                    // 0xf4 is 244 and 0xc0 is 192, so this brush matches StarryNight_Stars_Single
                    // exactly even though the array uses decimal literals.
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0xf4, 0x00, 0xc0));
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // The six Quicksand colours are written with identical values in all five
                    // profiles, and no button background is set for them anywhere in this method,
                    // so nothing on the page changes when they are written.
                    m_setting.QuicksandColor01[0] = 255 ;
                    m_setting.QuicksandColor01[1] = 0x00 ;
                    m_setting.QuicksandColor01[2] = 0x10 ;

                    // QuicksandColor02 is 232,0,255; like the other Quicksand entries it mixes
                    // decimal and hex literals, with every value inside 0 to 255.
                    m_setting.QuicksandColor02[0] = 232 ;
                    m_setting.QuicksandColor02[1] = 0x00 ;
                    m_setting.QuicksandColor02[2] = 255 ;

                    // 0x02 is 2, so QuicksandColor03 is 0,2,255.
                    m_setting.QuicksandColor03[0] = 0 ;
                    m_setting.QuicksandColor03[1] = 0x02 ;
                    m_setting.QuicksandColor03[2] = 255 ;

                    // 0xff is 255, so QuicksandColor04 is 0,255,249.
                    m_setting.QuicksandColor04[0] = 0 ;
                    m_setting.QuicksandColor04[1] = 0xff ;
                    m_setting.QuicksandColor04[2] = 249 ;

                    // 0x08 is 8, giving QuicksandColor05 the value 0,255,8.
                    m_setting.QuicksandColor05[0] = 0 ;
                    m_setting.QuicksandColor05[1] = 0xff ;
                    m_setting.QuicksandColor05[2] = 0x08 ;

                    // QuicksandColor06 is 233,255,0, the last of the six Quicksand entries, all
                    // repeated unchanged in the other four profiles.
                    m_setting.QuicksandColor06[0] = 233 ;
                    m_setting.QuicksandColor06[1] = 0xff ;
                    m_setting.QuicksandColor06[2] = 0 ;


                    // The Current effect is set up with the same layout and values as StarryNight:
                    // sky 255,0,0, single star 244,0,192 and the shared double pair.
                    m_setting.Current_Sky[0] = 255;
                    m_setting.Current_Sky[1] = 0x00;
                    m_setting.Current_Sky[2] = 0;

                    // As in StarryNight, profile 1 gives the Current single star 244,0,192 instead
                    // of the sky colour.
                    m_setting.Current_Stars_Single[0] = 244;
                    m_setting.Current_Stars_Single[1] = 0x00;
                    m_setting.Current_Stars_Single[2] = 192;

                    m_setting.Current_Stars_Double01[0] = 210;
                    m_setting.Current_Stars_Double01[1] = 72;
                    m_setting.Current_Stars_Double01[2] = 45;

                    m_setting.Current_Stars_Double02[0] = 120;
                    m_setting.Current_Stars_Double02[1] = 130;
                    m_setting.Current_Stars_Double02[2] = 135;

                    // The four Current buttons follow the same order as the StarryNight buttons:
                    // sky, single star, then the two star double colours.
                    this.RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x00));
                    this.RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0xf4, 0x00, 0xc0));
                    this.RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // RainDrop repeats the sky/star layout once more, again with sky 255,0,0 and
                    // single star 244,0,192 in this profile.
                    m_setting.RainDrop_Sky[0] = 255 ;
                    m_setting.RainDrop_Sky[1] = 0x00 ;
                    m_setting.RainDrop_Sky[2] = 0 ;

                    // RainDrop_Stars_Single takes the same 244,0,192 as the other two star effects
                    // in profile 1.
                    m_setting.RainDrop_Stars_Single[0] = 244 ;
                    m_setting.RainDrop_Stars_Single[1] = 0x00 ;
                    m_setting.RainDrop_Stars_Single[2] = 192 ;

                    m_setting.RainDrop_Stars_Double01[0] = 210 ;
                    m_setting.RainDrop_Stars_Double01[1] = 72 ;
                    m_setting.RainDrop_Stars_Double01[2] = 45 ;

                    m_setting.RainDrop_Stars_Double02[0] = 120 ;
                    m_setting.RainDrop_Stars_Double02[1] = 130 ;
                    m_setting.RainDrop_Stars_Double02[2] = 135 ;

                    // The RainDrop star button writes 244,0,192 with decimal byte casts where the
                    // StarryNight and Current buttons use hex 0xf4,0x00,0xc0; both forms give the
                    // same Color.
                    this.RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0x00));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb((byte)244, (byte)0, (byte)192));
                    this.RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                                
                    // Each case ends with break, so exactly one profile's preset is applied per
                    // call.
                    break ;
                // Profile 2 uses magenta (255,0,255) as its single colour, and unlike profile 1
                // every sky and every single star takes that same value.
                case 2 :
                    // Only the blue component differs from profile 1 here: 255 instead of 0,
                    // giving 255,0,255.
                    m_setting.BreathingColor_Single[0] = 255;
                    m_setting.BreathingColor_Single[1] = 0x0;
                    m_setting.BreathingColor_Single[2] = 255;

                    m_setting.BreathingColor_Double01[0] = 210;
                    m_setting.BreathingColor_Double01[1] = 72;
                    m_setting.BreathingColor_Double01[2] = 45;

                    m_setting.BreathingColor_Double02[0] = 120;
                    m_setting.BreathingColor_Double02[1] = 130;
                    m_setting.BreathingColor_Double02[2] = 135;

                    // 0xff,0x00,0xff is 255,0,255, matching the breathing single colour just
                    // stored.
                    this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));                    
                    this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // The reactive single colour matches breathing, 255,0,255, in its own array.
                    m_setting.ReactiveColor_Single[0] = 255;
                    m_setting.ReactiveColor_Single[1] = 0x00;
                    m_setting.ReactiveColor_Single[2] = 255;

                    m_setting.ReactiveColor_Double01[0] = 210;
                    m_setting.ReactiveColor_Double01[1] = 72;
                    m_setting.ReactiveColor_Double01[2] = 45;

                    m_setting.ReactiveColor_Double02[0] = 120;
                    m_setting.ReactiveColor_Double02[1] = 130;
                    m_setting.ReactiveColor_Double02[2] = 135;

                    this.RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // StarryNight sky and single star both become 255,0,255 in this profile, so
                    // the two sky/star buttons show the same colour.
                    m_setting.StarryNight_Sky[0] = 255;
                    m_setting.StarryNight_Sky[1] = 0x00;
                    m_setting.StarryNight_Sky[2] = 255;

                    // Here the single star follows the profile colour rather than profile 1's
                    // 244,0,192.
                    m_setting.StarryNight_Stars_Single[0] = 255;
                    m_setting.StarryNight_Stars_Single[1] = 0x00;
                    m_setting.StarryNight_Stars_Single[2] = 255;

                    m_setting.StarryNight_Stars_Double01[0] = 210;
                    m_setting.StarryNight_Stars_Double01[1] = 72;
                    m_setting.StarryNight_Stars_Double01[2] = 45;

                    m_setting.StarryNight_Stars_Double02[0] = 120;
                    m_setting.StarryNight_Stars_Double02[1] = 130;
                    m_setting.StarryNight_Stars_Double02[2] = 135;

                    // Both single-colour StarryNight buttons get 0xff,0x00,0xff so they stay in
                    // step with the two arrays above.
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // The Quicksand values repeat profile 1 exactly, so changing a Quicksand
                    // default means editing all five cases.
                    m_setting.QuicksandColor01[0] = 255 ;
                    m_setting.QuicksandColor01[1] = 0x00 ;
                    m_setting.QuicksandColor01[2] = 0x10 ;

                    m_setting.QuicksandColor02[0] = 232 ;
                    m_setting.QuicksandColor02[1] = 0x00 ;
                    m_setting.QuicksandColor02[2] = 255 ;

                    m_setting.QuicksandColor03[0] = 0 ;
                    m_setting.QuicksandColor03[1] = 0x02 ;
                    m_setting.QuicksandColor03[2] = 255 ;

                    m_setting.QuicksandColor04[0] = 0 ;
                    m_setting.QuicksandColor04[1] = 0xff ;
                    m_setting.QuicksandColor04[2] = 249 ;

                    m_setting.QuicksandColor05[0] = 0 ;
                    m_setting.QuicksandColor05[1] = 0xff ;
                    m_setting.QuicksandColor05[2] = 0x08 ;

                    m_setting.QuicksandColor06[0] = 233 ;
                    m_setting.QuicksandColor06[1] = 0xff ;
                    m_setting.QuicksandColor06[2] = 0 ;


                    // Current sky and single star take 255,0,255, mirroring StarryNight for this
                    // profile.
                    m_setting.Current_Sky[0] = 255;
                    m_setting.Current_Sky[1] = 0x00;
                    m_setting.Current_Sky[2] = 255;

                    m_setting.Current_Stars_Single[0] = 255;
                    m_setting.Current_Stars_Single[1] = 0x00;
                    m_setting.Current_Stars_Single[2] = 255;

                    m_setting.Current_Stars_Double01[0] = 210;
                    m_setting.Current_Stars_Double01[1] = 72;
                    m_setting.Current_Stars_Double01[2] = 45;

                    m_setting.Current_Stars_Double02[0] = 120;
                    m_setting.Current_Stars_Double02[1] = 130;
                    m_setting.Current_Stars_Double02[2] = 135;

                    // The Current buttons are set to 255,0,255 for the sky and single star and to
                    // the shared pair for the double colours.
                    this.RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // RainDrop sky and single star also take 255,0,255.
                    m_setting.RainDrop_Sky[0] = 255 ;
                    m_setting.RainDrop_Sky[1] = 0x00 ;
                    m_setting.RainDrop_Sky[2] = 255 ;

                    m_setting.RainDrop_Stars_Single[0] = 255 ;
                    m_setting.RainDrop_Stars_Single[1] = 0x00 ;
                    m_setting.RainDrop_Stars_Single[2] = 255 ;

                    m_setting.RainDrop_Stars_Double01[0] = 210 ;
                    m_setting.RainDrop_Stars_Double01[1] = 72 ;
                    m_setting.RainDrop_Stars_Double01[2] = 45 ;

                    m_setting.RainDrop_Stars_Double02[0] = 120 ;
                    m_setting.RainDrop_Stars_Double02[1] = 130 ;
                    m_setting.RainDrop_Stars_Double02[2] = 135 ;

                    // The RainDrop single star brush is written as (byte)255, (byte)0, (byte)255,
                    // the same colour as the hex form on the sky button beside it.
                    this.RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0x00, 0xff));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb((byte)255, (byte)0, (byte)255));
                    this.RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                                
                    // Break ends profile 2; no later case runs.
                    break ;
                // Profile 3 uses pure blue (0,0,255) as its single colour for every effect except
                // Quicksand and the double pairs.
                case 3 :
                    // Red and green are 0 and blue is 255, so the array is 0,0,255 in red, green,
                    // blue order.
                    m_setting.BreathingColor_Single[0] = 0;
                    m_setting.BreathingColor_Single[1] = 0x0;
                    m_setting.BreathingColor_Single[2] = 255;

                    m_setting.BreathingColor_Double01[0] = 210;
                    m_setting.BreathingColor_Double01[1] = 72;
                    m_setting.BreathingColor_Double01[2] = 45;

                    m_setting.BreathingColor_Double02[0] = 120;
                    m_setting.BreathingColor_Double02[1] = 130;
                    m_setting.BreathingColor_Double02[2] = 135;

                    // The explicit (byte) casts on hex literals give the same values as the uncast
                    // forms in other cases, since 0x00 and 0xff already fit in a byte.
                    this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)0x00, (byte)0x00, (byte)0xff));                    
                    this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // Reactive single colour 0,0,255 follows the breathing colour set just above.
                    m_setting.ReactiveColor_Single[0] = 0;
                    m_setting.ReactiveColor_Single[1] = 0x00;
                    m_setting.ReactiveColor_Single[2] = 255;

                    m_setting.ReactiveColor_Double01[0] = 210;
                    m_setting.ReactiveColor_Double01[1] = 72;
                    m_setting.ReactiveColor_Double01[2] = 45;

                    m_setting.ReactiveColor_Double02[0] = 120;
                    m_setting.ReactiveColor_Double02[1] = 130;
                    m_setting.ReactiveColor_Double02[2] = 135;

                    // The reactive button is painted 0x00,0x00,0xff, matching
                    // ReactiveColor_Single.
                    this.RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // StarryNight sky becomes 0,0,255 for this profile.
                    m_setting.StarryNight_Sky[0] = 0;
                    m_setting.StarryNight_Sky[1] = 0x00;
                    m_setting.StarryNight_Sky[2] = 255;

                    // The single star matches the sky, 0,0,255, as in profiles 2, 4 and 5.
                    m_setting.StarryNight_Stars_Single[0] = 0;
                    m_setting.StarryNight_Stars_Single[1] = 0x00;
                    m_setting.StarryNight_Stars_Single[2] = 255;

                    m_setting.StarryNight_Stars_Double01[0] = 210;
                    m_setting.StarryNight_Stars_Double01[1] = 72;
                    m_setting.StarryNight_Stars_Double01[2] = 45;

                    m_setting.StarryNight_Stars_Double02[0] = 120;
                    m_setting.StarryNight_Stars_Double02[1] = 130;
                    m_setting.StarryNight_Stars_Double02[2] = 135;

                    // Both StarryNight single-colour buttons show 0,0,255.
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // Quicksand colours are again the same six values as in every other profile.
                    m_setting.QuicksandColor01[0] = 255 ;
                    m_setting.QuicksandColor01[1] = 0x00 ;
                    m_setting.QuicksandColor01[2] = 0x10 ;

                    m_setting.QuicksandColor02[0] = 232 ;
                    m_setting.QuicksandColor02[1] = 0x00 ;
                    m_setting.QuicksandColor02[2] = 255 ;

                    m_setting.QuicksandColor03[0] = 0 ;
                    m_setting.QuicksandColor03[1] = 0x02 ;
                    m_setting.QuicksandColor03[2] = 255 ;

                    m_setting.QuicksandColor04[0] = 0 ;
                    m_setting.QuicksandColor04[1] = 0xff ;
                    m_setting.QuicksandColor04[2] = 249 ;

                    m_setting.QuicksandColor05[0] = 0 ;
                    m_setting.QuicksandColor05[1] = 0xff ;
                    m_setting.QuicksandColor05[2] = 0x08 ;

                    m_setting.QuicksandColor06[0] = 233 ;
                    m_setting.QuicksandColor06[1] = 0xff ;
                    m_setting.QuicksandColor06[2] = 0 ;

                    // In this profile the Current block starts right after the Quicksand block;
                    // its sky and single star are 0,0,255.
                    m_setting.Current_Sky[0] = 0;
                    m_setting.Current_Sky[1] = 0x00;
                    m_setting.Current_Sky[2] = 255;

                    m_setting.Current_Stars_Single[0] = 0;
                    m_setting.Current_Stars_Single[1] = 0x00;
                    m_setting.Current_Stars_Single[2] = 255;

                    m_setting.Current_Stars_Double01[0] = 210;
                    m_setting.Current_Stars_Double01[1] = 72;
                    m_setting.Current_Stars_Double01[2] = 45;

                    m_setting.Current_Stars_Double02[0] = 120;
                    m_setting.Current_Stars_Double02[1] = 130;
                    m_setting.Current_Stars_Double02[2] = 135;

                    // The Current buttons repeat the StarryNight pattern with 0,0,255 for sky and
                    // single star.
                    this.RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // RainDrop sky and single star are 0,0,255, with the shared double pair
                    // following.
                    m_setting.RainDrop_Sky[0] = 0;
                    m_setting.RainDrop_Sky[1] = 0x00;
                    m_setting.RainDrop_Sky[2] = 255;

                    m_setting.RainDrop_Stars_Single[0] = 0;
                    m_setting.RainDrop_Stars_Single[1] = 0x00;
                    m_setting.RainDrop_Stars_Single[2] = 255;

                    m_setting.RainDrop_Stars_Double01[0] = 210;
                    m_setting.RainDrop_Stars_Double01[1] = 72;
                    m_setting.RainDrop_Stars_Double01[2] = 45;

                    m_setting.RainDrop_Stars_Double02[0] = 120;
                    m_setting.RainDrop_Stars_Double02[1] = 130;
                    m_setting.RainDrop_Stars_Double02[2] = 135;

                    // RainDrop buttons mirror the RainDrop arrays for profile 3.
                    this.RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0x00, 0xff));
                    this.RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                                
                    // Break ends profile 3.
                    break ;
                // Profile 4 uses pure green (0,255,0) as its single colour throughout.
                case 4 :
                    // Only the green component, index [1], is 0xff (255), giving 0,255,0.
                    m_setting.BreathingColor_Single[0] = 0;
                    m_setting.BreathingColor_Single[1] = 0xff;
                    m_setting.BreathingColor_Single[2] = 0;

                    m_setting.BreathingColor_Double01[0] = 210;
                    m_setting.BreathingColor_Double01[1] = 72;
                    m_setting.BreathingColor_Double01[2] = 45;

                    m_setting.BreathingColor_Double02[0] = 120;
                    m_setting.BreathingColor_Double02[1] = 130;
                    m_setting.BreathingColor_Double02[2] = 135;

                    // 0x00,0xff,0x00 is 0,255,0, matching BreathingColor_Single for this profile.
                    this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)0x00, (byte)0xff, (byte)0x00));                    
                    this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // Reactive single colour 0,255,0 is stored separately from breathing, with the
                    // same value.
                    m_setting.ReactiveColor_Single[0] = 0;
                    m_setting.ReactiveColor_Single[1] = 0xff;
                    m_setting.ReactiveColor_Single[2] = 0;

                    m_setting.ReactiveColor_Double01[0] = 210;
                    m_setting.ReactiveColor_Double01[1] = 72;
                    m_setting.ReactiveColor_Double01[2] = 45;

                    m_setting.ReactiveColor_Double02[0] = 120;
                    m_setting.ReactiveColor_Double02[1] = 130;
                    m_setting.ReactiveColor_Double02[2] = 135;

                    // The reactive single button shows 0,255,0.
                    this.RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                    

                    // StarryNight sky takes the green 0,255,0.
                    m_setting.StarryNight_Sky[0] = 0;
                    m_setting.StarryNight_Sky[1] = 0xff;
                    m_setting.StarryNight_Sky[2] = 0;

                    // The StarryNight single star also becomes 0,255,0.
                    m_setting.StarryNight_Stars_Single[0] = 0;
                    m_setting.StarryNight_Stars_Single[1] = 0xff;
                    m_setting.StarryNight_Stars_Single[2] = 0;

                    m_setting.StarryNight_Stars_Double01[0] = 210;
                    m_setting.StarryNight_Stars_Double01[1] = 72;
                    m_setting.StarryNight_Stars_Double01[2] = 45;

                    m_setting.StarryNight_Stars_Double02[0] = 120;
                    m_setting.StarryNight_Stars_Double02[1] = 130;
                    m_setting.StarryNight_Stars_Double02[2] = 135;

                    // Both StarryNight single-colour buttons show green, matching the two arrays.
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // The Quicksand block is unchanged from the other profiles.
                    m_setting.QuicksandColor01[0] = 255 ;
                    m_setting.QuicksandColor01[1] = 0x00 ;
                    m_setting.QuicksandColor01[2] = 0x10 ;

                    m_setting.QuicksandColor02[0] = 232 ;
                    m_setting.QuicksandColor02[1] = 0x00 ;
                    m_setting.QuicksandColor02[2] = 255 ;

                    m_setting.QuicksandColor03[0] = 0 ;
                    m_setting.QuicksandColor03[1] = 0x02 ;
                    m_setting.QuicksandColor03[2] = 255 ;

                    m_setting.QuicksandColor04[0] = 0 ;
                    m_setting.QuicksandColor04[1] = 0xff ;
                    m_setting.QuicksandColor04[2] = 249 ;

                    m_setting.QuicksandColor05[0] = 0 ;
                    m_setting.QuicksandColor05[1] = 0xff ;
                    m_setting.QuicksandColor05[2] = 0x08 ;

                    m_setting.QuicksandColor06[0] = 233 ;
                    m_setting.QuicksandColor06[1] = 0xff ;
                    m_setting.QuicksandColor06[2] = 0 ;


                    // Current sky is set to 0,255,0.
                    m_setting.Current_Sky[0] = 0;
                    m_setting.Current_Sky[1] = 0xff;
                    m_setting.Current_Sky[2] = 0;

                    // Current single star matches the sky at 0,255,0.
                    m_setting.Current_Stars_Single[0] = 0;
                    m_setting.Current_Stars_Single[1] = 0xff;
                    m_setting.Current_Stars_Single[2] = 0;

                    m_setting.Current_Stars_Double01[0] = 210;
                    m_setting.Current_Stars_Double01[1] = 72;
                    m_setting.Current_Stars_Double01[2] = 45;

                    m_setting.Current_Stars_Double02[0] = 120;
                    m_setting.Current_Stars_Double02[1] = 130;
                    m_setting.Current_Stars_Double02[2] = 135;

                    // Current buttons are refreshed to match the arrays above.
                    this.RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // RainDrop sky and single star take the green 0,255,0.
                    m_setting.RainDrop_Sky[0] = 0;
                    m_setting.RainDrop_Sky[1] = 0xff;
                    m_setting.RainDrop_Sky[2] = 0;

                    m_setting.RainDrop_Stars_Single[0] = 0;
                    m_setting.RainDrop_Stars_Single[1] = 0xff;
                    m_setting.RainDrop_Stars_Single[2] = 0;

                    m_setting.RainDrop_Stars_Double01[0] = 210;
                    m_setting.RainDrop_Stars_Double01[1] = 72;
                    m_setting.RainDrop_Stars_Double01[2] = 45;

                    m_setting.RainDrop_Stars_Double02[0] = 120;
                    m_setting.RainDrop_Stars_Double02[1] = 130;
                    m_setting.RainDrop_Stars_Double02[2] = 135;

                    // RainDrop buttons mirror the RainDrop arrays for profile 4.
                    this.RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(0x00, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                                
                    // Break ends profile 4.
                    break ;
                // Profile 5, the last case, uses yellow (255,255,0) as its single colour
                // throughout.
                case 5 :
                    // Red and green are both 255 and blue is 0, so the stored triple is 255,255,0.
                    m_setting.BreathingColor_Single[0] = 255;
                    m_setting.BreathingColor_Single[1] = 255;
                    m_setting.BreathingColor_Single[2] = 0;

                    m_setting.BreathingColor_Double01[0] = 210;
                    m_setting.BreathingColor_Double01[1] = 72;
                    m_setting.BreathingColor_Double01[2] = 45;

                    m_setting.BreathingColor_Double02[0] = 120;
                    m_setting.BreathingColor_Double02[1] = 130;
                    m_setting.BreathingColor_Double02[2] = 135;

                    // This brush is built from (byte)255, (byte)255, (byte)0x00, which is the same
                    // 255,255,0 as the array.
                    this.RbtnSingleColor_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)255, (byte)255, (byte)0x00));                    
                    this.RbtnDoubleColor01_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Breathing.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));

                    // Reactive single colour takes the same 255,255,0.
                    m_setting.ReactiveColor_Single[0] = 255;
                    m_setting.ReactiveColor_Single[1] = 255;
                    m_setting.ReactiveColor_Single[2] = 0;

                    m_setting.ReactiveColor_Double01[0] = 210;
                    m_setting.ReactiveColor_Double01[1] = 72;
                    m_setting.ReactiveColor_Double01[2] = 45;

                    m_setting.ReactiveColor_Double02[0] = 120;
                    m_setting.ReactiveColor_Double02[1] = 130;
                    m_setting.ReactiveColor_Double02[2] = 135;

                    // 0xff,0xff,0x00 gives the reactive button 255,255,0.
                    this.RbtnSingleColor_Reactive.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnDoubleColor01_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_Reactive.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));

                    // StarryNight sky becomes 255,255,0.
                    m_setting.StarryNight_Sky[0] = 255;
                    m_setting.StarryNight_Sky[1] = 255;
                    m_setting.StarryNight_Sky[2] = 0;

                    // StarryNight single star matches the sky at 255,255,0.
                    m_setting.StarryNight_Stars_Single[0] = 255;
                    m_setting.StarryNight_Stars_Single[1] = 255;
                    m_setting.StarryNight_Stars_Single[2] = 0;

                    m_setting.StarryNight_Stars_Double01[0] = 210;
                    m_setting.StarryNight_Stars_Double01[1] = 72;
                    m_setting.StarryNight_Stars_Double01[2] = 45;

                    m_setting.StarryNight_Stars_Double02[0] = 120;
                    m_setting.StarryNight_Stars_Double02[1] = 130;
                    m_setting.StarryNight_Stars_Double02[2] = 135;

                    // Both StarryNight single-colour buttons show 255,255,0.
                    this.RbtnSingleColor_StarsStarryNight_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnSingleColor_StarsStarryNight_Stars.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsStarryNight.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // Quicksand colours are written once more with the values shared by all five
                    // profiles.
                    m_setting.QuicksandColor01[0] = 255 ;
                    m_setting.QuicksandColor01[1] = 0x00 ;
                    m_setting.QuicksandColor01[2] = 0x10 ;

                    m_setting.QuicksandColor02[0] = 232 ;
                    m_setting.QuicksandColor02[1] = 0x00 ;
                    m_setting.QuicksandColor02[2] = 255 ;

                    m_setting.QuicksandColor03[0] = 0 ;
                    m_setting.QuicksandColor03[1] = 0x02 ;
                    m_setting.QuicksandColor03[2] = 255 ;

                    m_setting.QuicksandColor04[0] = 0 ;
                    m_setting.QuicksandColor04[1] = 0xff ;
                    m_setting.QuicksandColor04[2] = 249 ;

                    m_setting.QuicksandColor05[0] = 0 ;
                    m_setting.QuicksandColor05[1] = 0xff ;
                    m_setting.QuicksandColor05[2] = 0x08 ;

                    m_setting.QuicksandColor06[0] = 233 ;
                    m_setting.QuicksandColor06[1] = 0xff ;
                    m_setting.QuicksandColor06[2] = 0 ;


                    // Current sky takes 255,255,0.
                    m_setting.Current_Sky[0] = 255;
                    m_setting.Current_Sky[1] = 255;
                    m_setting.Current_Sky[2] = 0;

                    // Current single star matches the sky at 255,255,0.
                    m_setting.Current_Stars_Single[0] = 255;
                    m_setting.Current_Stars_Single[1] = 255;
                    m_setting.Current_Stars_Single[2] = 0;

                    m_setting.Current_Stars_Double01[0] = 210;
                    m_setting.Current_Stars_Double01[1] = 72;
                    m_setting.Current_Stars_Double01[2] = 45;

                    m_setting.Current_Stars_Double02[0] = 120;
                    m_setting.Current_Stars_Double02[1] = 130;
                    m_setting.Current_Stars_Double02[2] = 135;

                    // Current buttons are set to match the Current arrays for profile 5.
                    this.RbtnSingleColor_StarsCurrent_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnSingleColor_StarsCurrent_Stars.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsCurrent.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));


                    // RainDrop sky and single star take 255,255,0.
                    m_setting.RainDrop_Sky[0] = 255 ;
                    m_setting.RainDrop_Sky[1] = 255 ;
                    m_setting.RainDrop_Sky[2] = 0 ;

                    // RainDrop single star is 255,255,0, matching the sky.
                    m_setting.RainDrop_Stars_Single[0] = 255 ;
                    m_setting.RainDrop_Stars_Single[1] = 255 ;
                    m_setting.RainDrop_Stars_Single[2] = 0 ;

                    m_setting.RainDrop_Stars_Double01[0] = 210 ;
                    m_setting.RainDrop_Stars_Double01[1] = 72 ;
                    m_setting.RainDrop_Stars_Double01[2] = 45 ;

                    m_setting.RainDrop_Stars_Double02[0] = 120 ;
                    m_setting.RainDrop_Stars_Double02[1] = 130 ;
                    m_setting.RainDrop_Stars_Double02[2] = 135 ;

                    // RainDrop buttons mirror the RainDrop arrays, finishing the last profile's
                    // preset.
                    this.RbtnSingleColor_StarsRainDrop_Sky.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnSingleColor_StarsRainDrop_Stars.Background = new SolidColorBrush(Color.FromRgb(0xff, 0xff, 0x00));
                    this.RbtnDoubleColor01_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)210, (byte)72, (byte)45));
                    this.RbtnDoubleColor02_StarsRainDrop.Background = new SolidColorBrush(Color.FromRgb((byte)120, (byte)130, (byte)135));
                                
                    // Break ends profile 5; any index above 5 matches no case, so nothing is
                    // written for it.
                    break ;
            }
        }
    }
}
