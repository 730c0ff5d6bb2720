namespace Desk.Buchungsimport.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "16.10.0.0")]
    internal sealed class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Username {
            get {
                return ((string)(this["Username"]));
            }
            set {
                this["Username"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Password {
            get {
                return ((string)(this["Password"]));
            }
            set {
                this["Password"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool SavePassword {
            get {
                return ((bool)(this["SavePassword"]));
            }
            set {
                this["SavePassword"] = value;
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("The Bezier")]
        public string SkinName {
            get {
                return ((string)(this["SkinName"]));
            }
        }
        
        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("Gloom Gloom")]
        public string PatternName {
            get {
                return ((string)(this["PatternName"]));
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string Database {
            get {
                return ((string)(this["Database"]));
            }
            set {
                this["Database"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public short Mandant {
            get {
                return ((short)(this["Mandant"]));
            }
            set {
                this["Mandant"] = value;
            }
        }
        
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("IF NOT EXISTS(SELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n                " +
            "FROM sysobjects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n         " +
            "       WHERE(sysobjects.type = \'U\') AND(sysobjects.name = N\'BRAVOVELBuchungsautomat\')\r\n    " +
            "                              )\r\n\r\n                BEGIN\r\nCREATE TABLE [dbo].[BRAVOVEL" +
            "Buchungsautomat](\r\n\t[ID] [int] IDENTITY(1,1) NOT NULL,\r\n\t[Mandant] [smallint] NOT " +
            "NULL,\r\n\t[Sitzung] [int] NULL,\r\n\t[TransactionID] [varchar](50) NULL,\r\n\t[Periode] [" +
            "int] NULL,\r\n\t[KtoSoll] [varchar](20) NULL,\r\n\t[KtoSollTyp] [smallint] NULL,\r\n\t[KtoH" +
            "aben] [varchar](20) NULL,\r\n\t[KtoHabenTyp] [smallint] NULL,\r\n\t[Belegdatum] [date] NUL" +
            "L,\r\n\t[Belegnummer] [varchar](20) NULL,\r\n\t[Buchungstext] [varchar](255) NULL,\r\n\t[Bu" +
            "chungsmemo] [text] NULL,\r\n\t[Buchungsbetrag] [money] NULL,\r\n\t[Buchungswaehrung] [var" +
            "char](3) NULL,\r\n\t[Eigenwaehrungsbetrag] [money] NULL,\r\n\t[Buchungsschluessel] [int] N" +
            "ULL,\r\n\t[Adresse] [int] NULL,\r\n\t[BelID] [int] NULL,\r\n\t[Tan] [int] NULL,\r\n\t[ErrorCo" +
            "de] [int] NULL,\r\n\t[Error] [text] NULL,\r\n\t[Buchungsart] [varchar](2) NULL,\r\n\t[Conten" +
            "tID] [int] NULL,\r\n\t[OPNr] [varchar](30) NULL,\r\n\t[OPDatum] [datetime] NULL,\r\n\t[OPFael" +
            "ligkeit] [datetime] NULL,\r\n\t[OPZahlungskond] [varchar](10) NULL,\r\n\t[OPBetrag] [money]" +
            " NULL,\r\n\t[OPInkassoart] [varchar](10) NULL,\r\n CONSTRAINT [PK_BRAVOVELTransactions] PRIMARY" +
            " KEY CLUSTERED \r\n(\r\n\t[ID] ASC,\r\n\t[Mandant] ASC\r\n)WITH (PAD_INDEX = OFF, STATISTICS_NO" +
            "RECOMPUTE = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [" +
            "PRIMARY]\r\n) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n                END\r\n\r\nIF NOT EXISTS(S" +
            "ELECT sysobjects.type, sysobjects.name, syscolumns.name\r\n                FROM sysobj" +
            "ects INNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n                WHERE(sy" +
            "sobjects.type = \'U\') AND(sysobjects.name = N\'BRAVOVELBuchungsautomatPlugInSettings\')\r\n      " +
            "                            )\r\n                BEGIN\r\nCREATE TABLE [dbo].[BRAVOVELBuchungsauto" +
            "matPlugInSettings](\r\n\t[ID] [int] IDENTITY(1,1) NOT NULL,\r\n\t[Mandant] [smallint] NOT N" +
            "ULL,\r\n\t[PlugIn] [varchar](250) NOT NULL,\r\n\t[Settings] [text] NOT NULL,\r\n\t[Transacti" +
            "onIDFieldName] [varchar](100) NULL,\r\n CONSTRAINT [PK_BRAVOVELBuchungsautomatPlugInSettings" +
            "] PRIMARY KEY CLUSTERED \r\n(\r\n\t[ID] ASC\r\n)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE" +
            " = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]" +
            "\r\n) ON [PRIMARY] TEXTIMAGE_ON [PRIMARY]\r\n                END\r\n\r\nIF NOT EXISTS(SELECT" +
            " sysobjects.type, sysobjects.name, syscolumns.name\r\n                FROM sysobjects I" +
            "NNER JOIN syscolumns ON sysobjects.id = syscolumns.id\r\n                WHERE(sysobjects" +
            ".type = \'U\') AND(sysobjects.name = N\'BRAVOVELClearingSitzungen\')\r\n                       " +
            "           )\r\n                BEGIN\r\nCREATE TABLE [dbo].[BRAVOVELClearingSitzungen](\r\n\t[ID" +
            "] [int] IDENTITY(1,1) NOT NULL,\r\n\t[Mandant] [smallint] NOT NULL,\r\n\t[Sitzung] [int] NO" +
            "T NULL,\r\n\t[Datei] [varchar](255) NULL,\r\n\t[Header] [varchar](max) NULL,\r\n\t[ImportDa" +
            "te] [datetime] NULL,\r\n\t[User] [varchar](250) NULL,\r\n\t[Dienstleister] [varchar](30) N" +
            "ULL,\r\n CONSTRAINT [PK_BRAVOVELClearingSitzungen] PRIMARY KEY CLUSTERED \r\n(\r\n\t[ID] ASC,\r\n" +
            "\t[Mandant] ASC\r\n)WITH (PAD_INDEX = OFF, STATISTICS_NORECOMPUTE = OFF, IGNORE_DUP_KEY =" +
            " OFF, ALLOW_ROW_LOCKS = ON, ALLOW_PAGE_LOCKS = ON) ON [PRIMARY]\r\n) ON [PRIMARY] TEXTIMA" +
            "GE_ON [PRIMARY]\r\n                END\r\n")]
        public string SQLSkript {
            get {
                return ((string)(this["SQLSkript"]));
            }
            set {
                this["SQLSkript"] = value;
            }
        }
    }
}
