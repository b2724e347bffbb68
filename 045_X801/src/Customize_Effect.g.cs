#pragma checksum "..\..\Customize_Effect.xaml" "{406ea660-64cf-4c82-b6f0-42d48158a31d}" "6D6B83293B96B9E7F02A7D0EF58D0533"

using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;


namespace X801 {
    /// <summary>
    /// Customize_Effect
    /// </summary>
    public partial class Customize_Effect : System.Windows.Controls.UserControl, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {
        
        #line 53 "..\..\Customize_Effect.xaml"
        internal X801.Customize_Effect Cus_Effect;
        
        #line default
        #line hidden
        
        
        #line 59 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.ListView lvEffect;
        
        #line default
        #line hidden
        
        
        #line 97 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Breathing;
        
        #line default
        #line hidden
        
        
        #line 98 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_Breathing;
        
        #line default
        #line hidden
        
        
        #line 99 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Breathing;
        
        #line default
        #line hidden
        
        
        #line 102 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 103 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 104 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 105 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 106 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnBreathingBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 110 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 111 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 112 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Breathing;
        
        #line default
        #line hidden
        
        
        #line 161 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton rbSpeed_Fast_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 162 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton rbSpeed_Normal_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 163 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton rbSpeed_Slow_ColorCycle;
        
        #line default
        #line hidden
        
        
        #line 167 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 169 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 171 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 173 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 176 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnColorCycleBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 206 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.Canvas PatternWaveCanvas;
        
        #line default
        #line hidden
        
        
        #line 283 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Wave;
        
        #line default
        #line hidden
        
        
        #line 284 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Wave;
        
        #line default
        #line hidden
        
        
        #line 287 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionLeft_Wave;
        
        #line default
        #line hidden
        
        
        #line 288 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUl_Wave;
        
        #line default
        #line hidden
        
        
        #line 289 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUp_Wave;
        
        #line default
        #line hidden
        
        
        #line 290 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUr_Wave;
        
        #line default
        #line hidden
        
        
        #line 291 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionRight_Wave;
        
        #line default
        #line hidden
        
        
        #line 292 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDr_Wave;
        
        #line default
        #line hidden
        
        
        #line 293 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDown_Wave;
        
        #line default
        #line hidden
        
        
        #line 294 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDl_Wave;
        
        #line default
        #line hidden
        
        
        #line 295 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionSplit_Wave;
        
        #line default
        #line hidden
        
        
        #line 298 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthWidth_Wave;
        
        #line default
        #line hidden
        
        
        #line 299 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthMedium_Wave;
        
        #line default
        #line hidden
        
        
        #line 300 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthNarrow_Wave;
        
        #line default
        #line hidden
        
        
        #line 304 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Wave;
        
        #line default
        #line hidden
        
        
        #line 305 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Wave;
        
        #line default
        #line hidden
        
        
        #line 306 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Wave;
        
        #line default
        #line hidden
        
        
        #line 310 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 311 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 312 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 313 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 314 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnWaveBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 357 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.Canvas PatternRippleCanvas;
        
        #line default
        #line hidden
        
        
        #line 431 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Ripple;
        
        #line default
        #line hidden
        
        
        #line 432 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Ripple;
        
        #line default
        #line hidden
        
        
        #line 435 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthWidth_Ripple;
        
        #line default
        #line hidden
        
        
        #line 436 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthMedium_Ripple;
        
        #line default
        #line hidden
        
        
        #line 437 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnWidthNarrow_Ripple;
        
        #line default
        #line hidden
        
        
        #line 441 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Ripple;
        
        #line default
        #line hidden
        
        
        #line 442 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Ripple;
        
        #line default
        #line hidden
        
        
        #line 443 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Ripple;
        
        #line default
        #line hidden
        
        
        #line 444 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 445 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 446 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 447 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 448 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRippleBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 489 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Reactive;
        
        #line default
        #line hidden
        
        
        #line 490 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_Reactive;
        
        #line default
        #line hidden
        
        
        #line 491 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_Reactive;
        
        #line default
        #line hidden
        
        
        #line 494 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 495 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 496 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 497 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 498 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnReactiveBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 501 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 502 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 503 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Reactive;
        
        #line default
        #line hidden
        
        
        #line 539 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 540 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsStarryNight;
        
        #line default
        #line hidden
        
        
        #line 543 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 544 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 545 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 546 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 547 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnStarryNightBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 549 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarStarryNight;
        
        #line default
        #line hidden
        
        
        #line 552 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 553 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 554 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_StarryNight;
        
        #line default
        #line hidden
        
        
        #line 590 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 593 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 594 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 595 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 596 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 597 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnQuicksandBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 600 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedFast_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 601 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 602 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedSlow_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 603 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionUp_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 604 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDiractionDown_Quicksand;
        
        #line default
        #line hidden
        
        
        #line 641 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 642 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsCurrent;
        
        #line default
        #line hidden
        
        
        #line 645 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 646 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 647 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 648 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 649 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnCurrentBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 651 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarCurrent;
        
        #line default
        #line hidden
        
        
        #line 654 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 655 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 656 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_Current;
        
        #line default
        #line hidden
        
        
        #line 690 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 691 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnDouble_StarsRainDrop;
        
        #line default
        #line hidden
        
        
        #line 694 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_100;
        
        #line default
        #line hidden
        
        
        #line 695 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_75;
        
        #line default
        #line hidden
        
        
        #line 696 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_50;
        
        #line default
        #line hidden
        
        
        #line 697 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_25;
        
        #line default
        #line hidden
        
        
        #line 698 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RBtnRainDropBrightness_0;
        
        #line default
        #line hidden
        
        
        #line 700 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnRandom_StarRainDrop;
        
        #line default
        #line hidden
        
        
        #line 703 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedShort_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 704 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedMedium_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 705 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSpeedLong_DURATION_RainDrop;
        
        #line default
        #line hidden
        
        
        #line 740 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyCurrent;
        
        #line default
        #line hidden
        
        
        #line 745 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyStarryNight;
        
        #line default
        #line hidden
        
        
        #line 750 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.RadioButton RbtnSingle_SkyRainDrop;
        
        #line default
        #line hidden
        
        
        #line 788 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.Button btnOK;
        
        #line default
        #line hidden
        
        
        #line 789 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.Button btnCancel;
        
        #line default
        #line hidden
        
        
        #line 790 "..\..\Customize_Effect.xaml"
        internal System.Windows.Controls.Button btnDefault;
        
        #line default
        #line hidden
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/X801;component/customize_effect.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\Customize_Effect.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.Cus_Effect = ((X801.Customize_Effect)(target));
            return;
            case 2:
            this.lvEffect = ((System.Windows.Controls.ListView)(target));
            return;
            case 3:
            this.RbtnSingle_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 4:
            this.RbtnDouble_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 5:
            this.RbtnRandom_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 6:
            this.RBtnBreathingBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 7:
            this.RBtnBreathingBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 8:
            this.RBtnBreathingBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 9:
            this.RBtnBreathingBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 10:
            this.RBtnBreathingBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 11:
            this.RbtnSpeedShort_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 12:
            this.RbtnSpeedMedium_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 13:
            this.RbtnSpeedLong_DURATION_Breathing = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 14:
            this.rbSpeed_Fast_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 15:
            this.rbSpeed_Normal_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 16:
            this.rbSpeed_Slow_ColorCycle = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 17:
            this.RBtnColorCycleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 18:
            this.RBtnColorCycleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 19:
            this.RBtnColorCycleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 20:
            this.RBtnColorCycleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 21:
            this.RBtnColorCycleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 22:
            this.PatternWaveCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 23:
            this.RbtnSingle_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 24:
            this.RbtnRandom_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 25:
            this.RbtnDiractionLeft_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 26:
            this.RbtnDiractionUl_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 27:
            this.RbtnDiractionUp_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 28:
            this.RbtnDiractionUr_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 29:
            this.RbtnDiractionRight_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 30:
            this.RbtnDiractionDr_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 31:
            this.RbtnDiractionDown_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 32:
            this.RbtnDiractionDl_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 33:
            this.RbtnDiractionSplit_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 34:
            this.RbtnWidthWidth_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 35:
            this.RbtnWidthMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 36:
            this.RbtnWidthNarrow_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 37:
            this.RbtnSpeedSlow_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 38:
            this.RbtnSpeedMedium_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 39:
            this.RbtnSpeedFast_Wave = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 40:
            this.RBtnWaveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 41:
            this.RBtnWaveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 42:
            this.RBtnWaveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 43:
            this.RBtnWaveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 44:
            this.RBtnWaveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 45:
            this.PatternRippleCanvas = ((System.Windows.Controls.Canvas)(target));
            return;
            case 46:
            this.RbtnSingle_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 47:
            this.RbtnRandom_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 48:
            this.RbtnWidthWidth_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 49:
            this.RbtnWidthMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 50:
            this.RbtnWidthNarrow_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 51:
            this.RbtnSpeedSlow_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 52:
            this.RbtnSpeedMedium_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 53:
            this.RbtnSpeedFast_Ripple = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 54:
            this.RBtnRippleBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 55:
            this.RBtnRippleBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 56:
            this.RBtnRippleBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 57:
            this.RBtnRippleBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 58:
            this.RBtnRippleBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 59:
            this.RbtnRandom_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 60:
            this.RbtnSingle_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 61:
            this.RbtnDouble_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 62:
            this.RBtnReactiveBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 63:
            this.RBtnReactiveBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 64:
            this.RBtnReactiveBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 65:
            this.RBtnReactiveBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 66:
            this.RBtnReactiveBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 67:
            this.RbtnSpeedShort_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 68:
            this.RbtnSpeedMedium_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 69:
            this.RbtnSpeedLong_DURATION_Reactive = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 70:
            this.RbtnSingle_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 71:
            this.RbtnDouble_StarsStarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 72:
            this.RBtnStarryNightBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 73:
            this.RBtnStarryNightBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 74:
            this.RBtnStarryNightBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 75:
            this.RBtnStarryNightBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 76:
            this.RBtnStarryNightBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 77:
            this.RbtnRandom_StarStarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 78:
            this.RbtnSpeedShort_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 79:
            this.RbtnSpeedMedium_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 80:
            this.RbtnSpeedLong_DURATION_StarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 81:
            this.RbtnRandom_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 82:
            this.RBtnQuicksandBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 83:
            this.RBtnQuicksandBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 84:
            this.RBtnQuicksandBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 85:
            this.RBtnQuicksandBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 86:
            this.RBtnQuicksandBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 87:
            this.RbtnSpeedFast_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 88:
            this.RbtnSpeedMedium_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 89:
            this.RbtnSpeedSlow_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 90:
            this.RbtnDiractionUp_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 91:
            this.RbtnDiractionDown_Quicksand = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 92:
            this.RbtnSingle_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 93:
            this.RbtnDouble_StarsCurrent = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 94:
            this.RBtnCurrentBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 95:
            this.RBtnCurrentBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 96:
            this.RBtnCurrentBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 97:
            this.RBtnCurrentBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 98:
            this.RBtnCurrentBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 99:
            this.RbtnRandom_StarCurrent = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 100:
            this.RbtnSpeedShort_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 101:
            this.RbtnSpeedMedium_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 102:
            this.RbtnSpeedLong_DURATION_Current = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 103:
            this.RbtnSingle_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 104:
            this.RbtnDouble_StarsRainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 105:
            this.RBtnRainDropBrightness_100 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 106:
            this.RBtnRainDropBrightness_75 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 107:
            this.RBtnRainDropBrightness_50 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 108:
            this.RBtnRainDropBrightness_25 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 109:
            this.RBtnRainDropBrightness_0 = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 110:
            this.RbtnRandom_StarRainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 111:
            this.RbtnSpeedShort_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 112:
            this.RbtnSpeedMedium_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 113:
            this.RbtnSpeedLong_DURATION_RainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 114:
            this.RbtnSingle_SkyCurrent = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 115:
            this.RbtnSingle_SkyStarryNight = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 116:
            this.RbtnSingle_SkyRainDrop = ((System.Windows.Controls.RadioButton)(target));
            return;
            case 117:
            this.btnOK = ((System.Windows.Controls.Button)(target));
            
            #line 788 "..\..\Customize_Effect.xaml"
            this.btnOK.Click += new System.Windows.RoutedEventHandler(this.btn_OK);
            
            #line default
            #line hidden
            return;
            case 118:
            this.btnCancel = ((System.Windows.Controls.Button)(target));
            
            #line 789 "..\..\Customize_Effect.xaml"
            this.btnCancel.Click += new System.Windows.RoutedEventHandler(this.btn_Cancel);
            
            #line default
            #line hidden
            return;
            case 119:
            this.btnDefault = ((System.Windows.Controls.Button)(target));
            
            #line 790 "..\..\Customize_Effect.xaml"
            this.btnDefault.Click += new System.Windows.RoutedEventHandler(this.btn_Default);
            
            #line default
            #line hidden
            return;
            }
            this._contentLoaded = true;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1800:DoNotCastUnnecessarily")]
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        void System.Windows.Markup.IStyleConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 120:
            
            #line 199 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 121:
            
            #line 230 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 122:
            
            #line 350 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            case 123:
            
            #line 381 "..\..\Customize_Effect.xaml"
            ((System.Windows.Controls.ItemsControl)(target)).DataContext = this;
            
            #line default
            #line hidden
            return;
            }
        }
        
        #line default
        
        private ProtocolInfo SetEffectGroupParameters() {
            m_protocolInfo.groupMap.byteSelectEffect = m_byteSelectEffectArray;
            m_protocolInfo.groupMap.iEffectGroupIndex = 1;
            m_protocolInfo.multiColor = m_multiColor;
            SetMultiStaticColor();
            for (int item = 0; item < lvEffect.Items.Count; item++) {
                string selected = lvEffect.SelectedValue.ToString();
                int index = lvEffect.SelectedIndex;
                SetEffectColors(selected, index);
                SetEffectOptions(selected, index);
            }
            return m_protocolInfo;
        }
        
        private bool IsEffect(string selected, string effectName) {
            return selected.Contains(MultiLang.getInstance().getLanguageString(MainPage.getInstance().m_iLanguageCode, effectName));
        }
        
        private void ClearBackground(int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            modes[index].byteBackgroundR = 0;
            modes[index].byteBackgroundG = 0;
            modes[index].byteBackgroundB = 0;
        }
        
        private void ClearColorLevels(int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            for (int i = 0; i < 3; i++) {
                modes[index].byteColorLevel1[i] = 0;
                modes[index].byteColorLevel2[i] = 0;
            }
        }
        
        private void SetQuicksandColors(int index, byte[] colors) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            modes[index].byteColorR_Row1 = colors[0];
            modes[index].byteColorG_Row1 = colors[1];
            modes[index].byteColorB_Row1 = colors[2];
            modes[index].byteColorR_Row2 = colors[3];
            modes[index].byteColorG_Row2 = colors[4];
            modes[index].byteColorB_Row2 = colors[5];
            modes[index].byteColorR_Row3 = colors[6];
            modes[index].byteColorG_Row3 = colors[7];
            modes[index].byteColorB_Row3 = colors[8];
            modes[index].byteColorR_Row4 = colors[9];
            modes[index].byteColorG_Row4 = colors[10];
            modes[index].byteColorB_Row4 = colors[11];
            modes[index].byteColorR_Row5 = colors[12];
            modes[index].byteColorG_Row5 = colors[13];
            modes[index].byteColorB_Row5 = colors[14];
            modes[index].byteColorR_Row6 = colors[15];
            modes[index].byteColorG_Row6 = colors[16];
            modes[index].byteColorB_Row6 = colors[17];
        }
        
        private void SetLightness(int index, RadioButton off, RadioButton quarter, RadioButton half, RadioButton threeQuarters, RadioButton full) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (off.IsChecked == true) modes[index].byteLightness = 0;
            else if (quarter.IsChecked == true) modes[index].byteLightness = Brightness_25;
            else if (half.IsChecked == true) modes[index].byteLightness = Brightness_50;
            else if (threeQuarters.IsChecked == true) modes[index].byteLightness = Brightness_75;
            else if (full.IsChecked == true) modes[index].byteLightness = Brightness_100;
        }
        
        private void SetEffectColors(string selected, int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (IsEffect(selected, "Starry Night")) {
                if (RbtnSingle_SkyStarryNight.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].StarryNight_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].StarryNight_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].StarryNight_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsStarryNight.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsStarryNight.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].StarryNight_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarStarryNight.IsChecked == true) {
                    ClearColorLevels(index);
                }
            } else if (IsEffect(selected, "Quicksand")) {
                if (RbtnSingle_Quicksand.IsChecked == true) {
                    SetQuicksandColors(index, new byte[] {
                        Convert.ToByte(m_settings[index].iQuicksandColor01[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor01[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor01[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor02[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor03[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor04[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor05[2]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[0]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[1]),
                        Convert.ToByte(m_settings[index].iQuicksandColor06[2])
                    });
                }
                if (RbtnRandom_Quicksand.IsChecked == true) {
                    SetQuicksandColors(index, new byte[18]);
                }
            } else if (IsEffect(selected, "Breathing")) {
                if (RbtnSingle_Breathing.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].BreathingColor_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_Breathing.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].BreathingColor_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].BreathingColor_Double02[i]);
                    }
                }
                ClearBackground(index);
            } else if (IsEffect(selected, "Color Cycle")) {
                ClearColorLevels(index);
                ClearBackground(index);
            } else if (IsEffect(selected, "Wave")) {
                waveColorPatternData();
                modes[index].byteSeparateCount = Convert.ToByte(PatternWaveCanvas.Children.Count);
                if (RbtnSingle_Wave.IsChecked == true) {
                    for (int i = 0; i < 7; i++) {
                        modes[index].byteSeparateLocation[i] = Convert.ToByte(m_settings[index].SeparateLocation[i]);
                        for (int c = 0; c < 3; c++) {
                            modes[index].byteSeparateColor[i, c] = Convert.ToByte(m_settings[index].SeparateColor[i, c]);
                        }
                    }
                    modes[index].byteSeparateLocation[PatternWaveCanvas.Children.Count - 1] = Brightness_100;
                    ClearBackground(index);
                }
            } else if (IsEffect(selected, "Ripple")) {
                RippleColorPatternData();
                modes[index].byteSeparateCount = Convert.ToByte(PatternRippleCanvas.Children.Count);
                if (RbtnSingle_Ripple.IsChecked == true) {
                    for (int i = 0; i < 7; i++) {
                        modes[index].byteSeparateLocation[i] = Convert.ToByte(m_settings[index].SeparateLocation_Ripple[i]);
                        for (int c = 0; c < 3; c++) {
                            modes[index].byteSeparateColor[i, c] = Convert.ToByte(m_settings[index].SeparateColor_Ripple[i, c]);
                        }
                    }
                    modes[index].byteSeparateLocation[PatternRippleCanvas.Children.Count - 1] = Brightness_100;
                    ClearBackground(index);
                }
            } else if (IsEffect(selected, "Reactive")) {
                if (RbtnSingle_Reactive.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].ReactiveColor_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_Reactive.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].ReactiveColor_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].ReactiveColor_Double02[i]);
                    }
                }
                ClearBackground(index);
            } else if (IsEffect(selected, "Current")) {
                if (RbtnSingle_SkyCurrent.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].Current_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].Current_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].Current_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsCurrent.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].Current_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsCurrent.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].Current_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].Current_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarCurrent.IsChecked == true) {
                    ClearColorLevels(index);
                }
            } else if (IsEffect(selected, "Rain Drop")) {
                if (RbtnSingle_SkyRainDrop.IsChecked == true) {
                    modes[index].byteBackgroundR = Convert.ToByte(m_settings[index].RainDrop_Sky[0]);
                    modes[index].byteBackgroundG = Convert.ToByte(m_settings[index].RainDrop_Sky[1]);
                    modes[index].byteBackgroundB = Convert.ToByte(m_settings[index].RainDrop_Sky[2]);
                } else {
                    ClearBackground(index);
                }
                if (RbtnSingle_StarsRainDrop.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Single[i]);
                        modes[index].byteColorLevel2[i] = 0;
                    }
                } else if (RbtnDouble_StarsRainDrop.IsChecked == true) {
                    for (int i = 0; i < 3; i++) {
                        modes[index].byteColorLevel1[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Double01[i]);
                        modes[index].byteColorLevel2[i] = Convert.ToByte(m_settings[index].RainDrop_Stars_Double02[i]);
                    }
                } else if (RbtnRandom_StarRainDrop.IsChecked == true) {
                    ClearColorLevels(index);
                }
            }
        }
        
        private void SetEffectOptions(string selected, int index) {
            var modes = m_protocolInfo.groupMap.effectModeData;
            if (IsEffect(selected, "Breathing")) {
                modes[index].byteSelectedEffect = 1;
                modes[index].byteWidth = 255;
                modes[index].byteDirection = 255;
                SetLightness(index, RBtnBreathingBrightness_0, RBtnBreathingBrightness_25, RBtnBreathingBrightness_50, RBtnBreathingBrightness_75, RBtnBreathingBrightness_100);
                if (RbtnSpeedShort_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedMedium_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 30;
                else if (RbtnSpeedLong_DURATION_Breathing.IsChecked == true) modes[index].byteSpeed = 42;
                if (RbtnSingle_Breathing.IsChecked == true) modes[index].byteSingleDouble = 0;
                if (RbtnDouble_Breathing.IsChecked == true) modes[index].byteSingleDouble = 1;
                if (RbtnRandom_Breathing.IsChecked == true) modes[index].byteRandColor = 1;
                else if (RbtnRandom_Breathing.IsChecked == false) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Color Cycle")) {
                modes[index].byteSelectedEffect = 2;
                SetLightness(index, RBtnColorCycleBrightness_0, RBtnColorCycleBrightness_25, RBtnColorCycleBrightness_50, RBtnColorCycleBrightness_75, RBtnColorCycleBrightness_100);
                if (rbSpeed_Slow_ColorCycle.IsChecked == true) modes[index].byteSpeed = 62;
                else if (rbSpeed_Normal_ColorCycle.IsChecked == true) modes[index].byteSpeed = 31;
                else if (rbSpeed_Fast_ColorCycle.IsChecked == true) modes[index].byteSpeed = 18;
            } else if (IsEffect(selected, "Wave")) {
                modes[index].byteSelectedEffect = 4;
                SetLightness(index, RBtnWaveBrightness_0, RBtnWaveBrightness_25, RBtnWaveBrightness_50, RBtnWaveBrightness_75, RBtnWaveBrightness_100);
                if (RbtnSpeedSlow_Wave.IsChecked == true) modes[index].byteSpeed = 85;
                else if (RbtnSpeedMedium_Wave.IsChecked == true) modes[index].byteSpeed = 62;
                else if (RbtnSpeedFast_Wave.IsChecked == true) modes[index].byteSpeed = 35;
                if (RbtnDiractionLeft_Wave.IsChecked == true) modes[index].byteDirection = 0;
                else if (RbtnDiractionDr_Wave.IsChecked == true) modes[index].byteDirection = 1;
                else if (RbtnDiractionDown_Wave.IsChecked == true) modes[index].byteDirection = 2;
                else if (RbtnDiractionDl_Wave.IsChecked == true) modes[index].byteDirection = 3;
                else if (RbtnDiractionRight_Wave.IsChecked == true) modes[index].byteDirection = 4;
                else if (RbtnDiractionUl_Wave.IsChecked == true) modes[index].byteDirection = 5;
                else if (RbtnDiractionUp_Wave.IsChecked == true) modes[index].byteDirection = 6;
                else if (RbtnDiractionUr_Wave.IsChecked == true) modes[index].byteDirection = 7;
                else if (RbtnDiractionSplit_Wave.IsChecked == true) modes[index].byteDirection = 8;
                if (RbtnWidthNarrow_Wave.IsChecked == true) modes[index].byteWidth = 0;
                if (RbtnWidthMedium_Wave.IsChecked == true) modes[index].byteWidth = 1;
                if (RbtnWidthWidth_Wave.IsChecked == true) modes[index].byteWidth = 2;
                if (RbtnRandom_Wave.IsChecked == true) modes[index].byteRandColor = 1;
                if (RbtnSingle_Wave.IsChecked == true) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Ripple")) {
                modes[index].byteSelectedEffect = 5;
                SetLightness(index, RBtnRippleBrightness_0, RBtnRippleBrightness_25, RBtnRippleBrightness_50, RBtnRippleBrightness_75, RBtnRippleBrightness_100);
                if (RbtnSpeedSlow_Ripple.IsChecked == true) modes[index].byteSpeed = 120;
                else if (RbtnSpeedMedium_Ripple.IsChecked == true) modes[index].byteSpeed = Brightness_100;
                else if (RbtnSpeedFast_Ripple.IsChecked == true) modes[index].byteSpeed = 80;
                if (RbtnWidthNarrow_Ripple.IsChecked == true) modes[index].byteWidth = 0;
                if (RbtnWidthMedium_Ripple.IsChecked == true) modes[index].byteWidth = 1;
                if (RbtnWidthWidth_Ripple.IsChecked == true) modes[index].byteWidth = 2;
                if (RbtnRandom_Ripple.IsChecked == true) modes[index].byteRandColor = 1;
                if (RbtnSingle_Ripple.IsChecked == true) modes[index].byteRandColor = 0;
            } else if (IsEffect(selected, "Reactive")) {
                modes[index].byteSelectedEffect = 3;
                modes[index].byteRandColor = (byte)(RbtnRandom_Reactive.IsChecked == true ? 1 : 0);
                if (RbtnSingle_Reactive.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_Reactive.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnReactiveBrightness_0, RBtnReactiveBrightness_25, RBtnReactiveBrightness_50, RBtnReactiveBrightness_75, RBtnReactiveBrightness_100);
                if (RbtnSpeedShort_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 8;
                else if (RbtnSpeedMedium_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedLong_DURATION_Reactive.IsChecked == true) modes[index].byteSpeed = 22;
            } else if (IsEffect(selected, "Starry Night")) {
                modes[index].byteSelectedEffect = 6;
                if (RbtnSingle_StarsStarryNight.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsStarryNight.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnStarryNightBrightness_0, RBtnStarryNightBrightness_25, RBtnStarryNightBrightness_50, RBtnStarryNightBrightness_75, RBtnStarryNightBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarStarryNight.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = 10;
                else if (RbtnSpeedMedium_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedLong_DURATION_StarryNight.IsChecked == true) modes[index].byteSpeed = Brightness_25;
            } else if (IsEffect(selected, "Quicksand")) {
                modes[index].byteSelectedEffect = 7;
                modes[index].byteRandColor = (byte)(RbtnRandom_Quicksand.IsChecked == true ? 1 : 0);
                SetLightness(index, RBtnQuicksandBrightness_0, RBtnQuicksandBrightness_25, RBtnQuicksandBrightness_50, RBtnQuicksandBrightness_75, RBtnQuicksandBrightness_100);
                if (RbtnSpeedSlow_Quicksand.IsChecked == true) modes[index].byteSpeed = 20;
                else if (RbtnSpeedMedium_Quicksand.IsChecked == true) modes[index].byteSpeed = 15;
                else if (RbtnSpeedFast_Quicksand.IsChecked == true) modes[index].byteSpeed = 12;
                if (RbtnDiractionDown_Quicksand.IsChecked == true) modes[index].byteDirection = 2;
                else if (RbtnDiractionUp_Quicksand.IsChecked == true) modes[index].byteDirection = 6;
            } else if (IsEffect(selected, "Current")) {
                modes[index].byteSelectedEffect = 8;
                if (RbtnSingle_StarsCurrent.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsCurrent.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnCurrentBrightness_0, RBtnCurrentBrightness_25, RBtnCurrentBrightness_50, RBtnCurrentBrightness_75, RBtnCurrentBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarCurrent.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 7;
                else if (RbtnSpeedMedium_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 10;
                else if (RbtnSpeedLong_DURATION_Current.IsChecked == true) modes[index].byteSpeed = 12;
            } else if (IsEffect(selected, "Rain Drop")) {
                modes[index].byteSelectedEffect = 9;
                if (RbtnSingle_StarsRainDrop.IsChecked == true) modes[index].byteSingleDouble = 0;
                else if (RbtnDouble_StarsRainDrop.IsChecked == true) modes[index].byteSingleDouble = 1;
                SetLightness(index, RBtnRainDropBrightness_0, RBtnRainDropBrightness_25, RBtnRainDropBrightness_50, RBtnRainDropBrightness_75, RBtnRainDropBrightness_100);
                modes[index].byteRandColor = (byte)(RbtnRandom_StarRainDrop.IsChecked == true ? 1 : 0);
                if (RbtnSpeedShort_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 14;
                else if (RbtnSpeedMedium_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 20;
                else if (RbtnSpeedLong_DURATION_RainDrop.IsChecked == true) modes[index].byteSpeed = 27;
            }
        }
    }
}
