#pragma warning disable 1591

namespace Weltetra.TaldeRa.UserActivity.App.ActivityWatchers.BiometryWatcher {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class BiometrySettings : global::System.Configuration.ApplicationSettingsBase {
        
        private static BiometrySettings defaultInstance = ((BiometrySettings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new BiometrySettings())));
        
        public static BiometrySettings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("TH,IN,EH,RE,AN,ES,ER,ON,AT,TO,ST,NT,OR,TI,EN,EA,ND,LE,NG,ED,OF,CO,IS,AR,ET,PR,O" +
            "V,PO,NA,NE,KO,VA,RO,RA,OU,OM,OS,NO,LI,LA,DO,VE,VO,HO,VI,LO,TE,SA")]
        public string DiGraph {
            get {
                return ((string)(this["DiGraph"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("THE,ING,AND,ION,ENT,ATI,TIO,ESS,THA,FOR,ERE,TTH,EAR,SIN,STH,HAT,LEA,ILL,HE" +
            "R,ERS,COM,RES,INT,MEN,ETO,OVA,PRE,ALI,STA,TOR,STI,OVE,EHO,PRI,NOS,KTO,AKO,PRA,S" +
            "PO,LOV,POD,OLO,CAS,KOU")]
        public string TriGraph {
            get {
                return ((string)(this["TriGraph"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.03")]
        public double MinMovePath {
            get {
                return ((double)(this["MinMovePath"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("1000")]
        public double MaxMovePause {
            get {
                return ((double)(this["MaxMovePause"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Tab,Back,Delete,Down,End,Return,Enter,Escape,F5,Home,Left,Right,Up,Space," +
            "Next,LControlKeyV,LControlKeyC,LControlKeyV,LControlKeyX,LControlKeyA,LControlKe" +
            "yV,LControlKeyS,RControlKeyC,RControlKeyV,RControlKeyX,RControlKeyA,RControlKeyS" +
            ",LControlKeyLShiftKeyB,RControlKeyRShiftKeyB,LShiftKeyLControlKeyB,RShiftKeyRCon" +
            "trolKeyB")]
        public string Shortcut {
            get {
                return ((string)(this["Shortcut"]));
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("2000")]
        public double MaxScrollPause {
            get {
                return ((double)(this["MaxScrollPause"]));
            }
        }
    }
}

#pragma warning restore 1591
