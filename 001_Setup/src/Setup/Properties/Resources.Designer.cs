namespace Setup.Properties {
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    public class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Setup.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        public static string AcceptAgreement_ar_SA {
            get {
                return ResourceManager.GetString("AcceptAgreement_ar-SA", resourceCulture);
            }
        }

        public static string AcceptAgreement_cs_CZ {
            get {
                return ResourceManager.GetString("AcceptAgreement_cs-CZ", resourceCulture);
            }
        }

        public static string AcceptAgreement_da_DK {
            get {
                return ResourceManager.GetString("AcceptAgreement_da-DK", resourceCulture);
            }
        }

        public static string AcceptAgreement_de_DE {
            get {
                return ResourceManager.GetString("AcceptAgreement_de-DE", resourceCulture);
            }
        }

        public static string AcceptAgreement_el_GR {
            get {
                return ResourceManager.GetString("AcceptAgreement_el-GR", resourceCulture);
            }
        }

        public static string AcceptAgreement_en_US {
            get {
                return ResourceManager.GetString("AcceptAgreement_en-US", resourceCulture);
            }
        }

        public static string AcceptAgreement_es_ES {
            get {
                return ResourceManager.GetString("AcceptAgreement_es-ES", resourceCulture);
            }
        }

        public static string AcceptAgreement_fi_FI {
            get {
                return ResourceManager.GetString("AcceptAgreement_fi-FI", resourceCulture);
            }
        }

        public static string AcceptAgreement_fr_FR {
            get {
                return ResourceManager.GetString("AcceptAgreement_fr-FR", resourceCulture);
            }
        }

        public static string AcceptAgreement_hu_HU {
            get {
                return ResourceManager.GetString("AcceptAgreement_hu-HU", resourceCulture);
            }
        }

        public static string AcceptAgreement_it_IT {
            get {
                return ResourceManager.GetString("AcceptAgreement_it-IT", resourceCulture);
            }
        }

        public static string AcceptAgreement_ja_JP {
            get {
                return ResourceManager.GetString("AcceptAgreement_ja-JP", resourceCulture);
            }
        }

        public static string AcceptAgreement_ko_KR {
            get {
                return ResourceManager.GetString("AcceptAgreement_ko-KR", resourceCulture);
            }
        }

        public static string AcceptAgreement_nb_NO {
            get {
                return ResourceManager.GetString("AcceptAgreement_nb-NO", resourceCulture);
            }
        }

        public static string AcceptAgreement_nl_NL {
            get {
                return ResourceManager.GetString("AcceptAgreement_nl-NL", resourceCulture);
            }
        }

        public static string AcceptAgreement_pl_PL {
            get {
                return ResourceManager.GetString("AcceptAgreement_pl-PL", resourceCulture);
            }
        }

        public static string AcceptAgreement_pt_BR {
            get {
                return ResourceManager.GetString("AcceptAgreement_pt-BR", resourceCulture);
            }
        }

        public static string AcceptAgreement_ru_RU {
            get {
                return ResourceManager.GetString("AcceptAgreement_ru-RU", resourceCulture);
            }
        }

        public static string AcceptAgreement_sv_SE {
            get {
                return ResourceManager.GetString("AcceptAgreement_sv-SE", resourceCulture);
            }
        }

        public static string AcceptAgreement_th_TH {
            get {
                return ResourceManager.GetString("AcceptAgreement_th-TH", resourceCulture);
            }
        }

        public static string AcceptAgreement_tr_TR {
            get {
                return ResourceManager.GetString("AcceptAgreement_tr-TR", resourceCulture);
            }
        }

        public static string AcceptAgreement_zh_CN {
            get {
                return ResourceManager.GetString("AcceptAgreement_zh-CN", resourceCulture);
            }
        }

        public static string AcceptAgreement_zh_TW {
            get {
                return ResourceManager.GetString("AcceptAgreement_zh-TW", resourceCulture);
            }
        }

        public static global::System.Drawing.Icon AlririoCloud_Docs {
            get {
                object obj = ResourceManager.GetObject("AlririoCloud_Docs", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static global::System.Drawing.Bitmap AlririoCloud_Docs_48 {
            get {
                object obj = ResourceManager.GetObject("AlririoCloud_Docs_48", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string CancelBtn_ar_SA {
            get {
                return ResourceManager.GetString("CancelBtn_ar-SA", resourceCulture);
            }
        }

        public static string CancelBtn_cs_CZ {
            get {
                return ResourceManager.GetString("CancelBtn_cs-CZ", resourceCulture);
            }
        }

        public static string CancelBtn_da_DK {
            get {
                return ResourceManager.GetString("CancelBtn_da-DK", resourceCulture);
            }
        }

        public static string CancelBtn_de_DE {
            get {
                return ResourceManager.GetString("CancelBtn_de-DE", resourceCulture);
            }
        }

        public static string CancelBtn_el_GR {
            get {
                return ResourceManager.GetString("CancelBtn_el-GR", resourceCulture);
            }
        }

        public static string CancelBtn_en_US {
            get {
                return ResourceManager.GetString("CancelBtn_en-US", resourceCulture);
            }
        }

        public static string CancelBtn_es_ES {
            get {
                return ResourceManager.GetString("CancelBtn_es-ES", resourceCulture);
            }
        }

        public static string CancelBtn_fi_FI {
            get {
                return ResourceManager.GetString("CancelBtn_fi-FI", resourceCulture);
            }
        }

        public static string CancelBtn_fr_FR {
            get {
                return ResourceManager.GetString("CancelBtn_fr-FR", resourceCulture);
            }
        }

        public static string CancelBtn_hu_HU {
            get {
                return ResourceManager.GetString("CancelBtn_hu-HU", resourceCulture);
            }
        }

        public static string CancelBtn_it_IT {
            get {
                return ResourceManager.GetString("CancelBtn_it-IT", resourceCulture);
            }
        }

        public static string CancelBtn_ja_JP {
            get {
                return ResourceManager.GetString("CancelBtn_ja-JP", resourceCulture);
            }
        }

        public static string CancelBtn_ko_KR {
            get {
                return ResourceManager.GetString("CancelBtn_ko-KR", resourceCulture);
            }
        }

        public static string CancelBtn_nb_NO {
            get {
                return ResourceManager.GetString("CancelBtn_nb-NO", resourceCulture);
            }
        }

        public static string CancelBtn_nl_NL {
            get {
                return ResourceManager.GetString("CancelBtn_nl-NL", resourceCulture);
            }
        }

        public static string CancelBtn_pl_PL {
            get {
                return ResourceManager.GetString("CancelBtn_pl-PL", resourceCulture);
            }
        }

        public static string CancelBtn_pt_BR {
            get {
                return ResourceManager.GetString("CancelBtn_pt-BR", resourceCulture);
            }
        }

        public static string CancelBtn_ru_RU {
            get {
                return ResourceManager.GetString("CancelBtn_ru-RU", resourceCulture);
            }
        }

        public static string CancelBtn_sv_SE {
            get {
                return ResourceManager.GetString("CancelBtn_sv-SE", resourceCulture);
            }
        }

        public static string CancelBtn_th_TH {
            get {
                return ResourceManager.GetString("CancelBtn_th-TH", resourceCulture);
            }
        }

        public static string CancelBtn_tr_TR {
            get {
                return ResourceManager.GetString("CancelBtn_tr-TR", resourceCulture);
            }
        }

        public static string CancelBtn_zh_CN {
            get {
                return ResourceManager.GetString("CancelBtn_zh-CN", resourceCulture);
            }
        }

        public static string CancelBtn_zh_TW {
            get {
                return ResourceManager.GetString("CancelBtn_zh-TW", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_ar_SA {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_ar-SA", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_cs_CZ {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_cs-CZ", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_da_DK {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_da-DK", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_de_DE {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_de-DE", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_el_GR {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_el-GR", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_en_US {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_en-US", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_es_ES {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_es-ES", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_fi_FI {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_fi-FI", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_fr_FR {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_fr-FR", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_hu_HU {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_hu-HU", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_it_IT {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_it-IT", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_ja_JP {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_ja-JP", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_ko_KR {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_ko-KR", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_nb_NO {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_nb-NO", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_nl_NL {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_nl-NL", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_pl_PL {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_pl-PL", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_pt_BR {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_pt-BR", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_ru_RU {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_ru-RU", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_sv_SE {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_sv-SE", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_th_TH {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_th-TH", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_tr_TR {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_tr-TR", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_zh_CN {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_zh-CN", resourceCulture);
            }
        }

        public static string CompletedSuccessfully_zh_TW {
            get {
                return ResourceManager.GetString("CompletedSuccessfully_zh-TW", resourceCulture);
            }
        }

        public static string DetectingNote_ar_SA {
            get {
                return ResourceManager.GetString("DetectingNote_ar-SA", resourceCulture);
            }
        }

        public static string DetectingNote_cs_CZ {
            get {
                return ResourceManager.GetString("DetectingNote_cs-CZ", resourceCulture);
            }
        }

        public static string DetectingNote_da_DK {
            get {
                return ResourceManager.GetString("DetectingNote_da-DK", resourceCulture);
            }
        }

        public static string DetectingNote_de_DE {
            get {
                return ResourceManager.GetString("DetectingNote_de-DE", resourceCulture);
            }
        }

        public static string DetectingNote_el_GR {
            get {
                return ResourceManager.GetString("DetectingNote_el-GR", resourceCulture);
            }
        }

        public static string DetectingNote_en_US {
            get {
                return ResourceManager.GetString("DetectingNote_en-US", resourceCulture);
            }
        }

        public static string DetectingNote_es_ES {
            get {
                return ResourceManager.GetString("DetectingNote_es-ES", resourceCulture);
            }
        }

        public static string DetectingNote_fi_FI {
            get {
                return ResourceManager.GetString("DetectingNote_fi-FI", resourceCulture);
            }
        }

        public static string DetectingNote_fr_FR {
            get {
                return ResourceManager.GetString("DetectingNote_fr-FR", resourceCulture);
            }
        }

        public static string DetectingNote_hu_HU {
            get {
                return ResourceManager.GetString("DetectingNote_hu-HU", resourceCulture);
            }
        }

        public static string DetectingNote_it_IT {
            get {
                return ResourceManager.GetString("DetectingNote_it-IT", resourceCulture);
            }
        }

        public static string DetectingNote_ja_JP {
            get {
                return ResourceManager.GetString("DetectingNote_ja-JP", resourceCulture);
            }
        }

        public static string DetectingNote_ko_KR {
            get {
                return ResourceManager.GetString("DetectingNote_ko-KR", resourceCulture);
            }
        }

        public static string DetectingNote_nb_NO {
            get {
                return ResourceManager.GetString("DetectingNote_nb-NO", resourceCulture);
            }
        }

        public static string DetectingNote_nl_NL {
            get {
                return ResourceManager.GetString("DetectingNote_nl-NL", resourceCulture);
            }
        }

        public static string DetectingNote_pl_PL {
            get {
                return ResourceManager.GetString("DetectingNote_pl-PL", resourceCulture);
            }
        }

        public static string DetectingNote_pt_BR {
            get {
                return ResourceManager.GetString("DetectingNote_pt-BR", resourceCulture);
            }
        }

        public static string DetectingNote_ru_RU {
            get {
                return ResourceManager.GetString("DetectingNote_ru-RU", resourceCulture);
            }
        }

        public static string DetectingNote_sv_SE {
            get {
                return ResourceManager.GetString("DetectingNote_sv-SE", resourceCulture);
            }
        }

        public static string DetectingNote_th_TH {
            get {
                return ResourceManager.GetString("DetectingNote_th-TH", resourceCulture);
            }
        }

        public static string DetectingNote_tr_TR {
            get {
                return ResourceManager.GetString("DetectingNote_tr-TR", resourceCulture);
            }
        }

        public static string DetectingNote_zh_CN {
            get {
                return ResourceManager.GetString("DetectingNote_zh-CN", resourceCulture);
            }
        }

        public static string DetectingNote_zh_TW {
            get {
                return ResourceManager.GetString("DetectingNote_zh-TW", resourceCulture);
            }
        }

        public static global::System.Drawing.Icon app2 {
            get {
                object obj = ResourceManager.GetObject("app2", resourceCulture);
                return ((global::System.Drawing.Icon)(obj));
            }
        }

        public static global::System.Drawing.Bitmap dlgbmp {
            get {
                object obj = ResourceManager.GetObject("dlgbmp", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        public static string DocsShortName_ar_SA {
            get {
                return ResourceManager.GetString("DocsShortName_ar-SA", resourceCulture);
            }
        }

        public static string DocsShortName_cs_CZ {
            get {
                return ResourceManager.GetString("DocsShortName_cs-CZ", resourceCulture);
            }
        }

        public static string DocsShortName_da_DK {
            get {
                return ResourceManager.GetString("DocsShortName_da-DK", resourceCulture);
            }
        }

        public static string DocsShortName_de_DE {
            get {
                return ResourceManager.GetString("DocsShortName_de-DE", resourceCulture);
            }
        }

        public static string DocsShortName_el_GR {
            get {
                return ResourceManager.GetString("DocsShortName_el-GR", resourceCulture);
            }
        }

        public static string DocsShortName_en_US {
            get {
                return ResourceManager.GetString("DocsShortName_en-US", resourceCulture);
            }
        }

        public static string DocsShortName_es_ES {
            get {
                return ResourceManager.GetString("DocsShortName_es-ES", resourceCulture);
            }
        }

        public static string DocsShortName_fi_FI {
            get {
                return ResourceManager.GetString("DocsShortName_fi-FI", resourceCulture);
            }
        }

        public static string DocsShortName_fr_FR {
            get {
                return ResourceManager.GetString("DocsShortName_fr-FR", resourceCulture);
            }
        }

        public static string DocsShortName_hu_HU {
            get {
                return ResourceManager.GetString("DocsShortName_hu-HU", resourceCulture);
            }
        }

        public static string DocsShortName_it_IT {
            get {
                return ResourceManager.GetString("DocsShortName_it-IT", resourceCulture);
            }
        }

        public static string DocsShortName_ja_JP {
            get {
                return ResourceManager.GetString("DocsShortName_ja-JP", resourceCulture);
            }
        }

        public static string DocsShortName_ko_KR {
            get {
                return ResourceManager.GetString("DocsShortName_ko-KR", resourceCulture);
            }
        }

        public static string DocsShortName_nb_NO {
            get {
                return ResourceManager.GetString("DocsShortName_nb-NO", resourceCulture);
            }
        }

        public static string DocsShortName_nl_NL {
            get {
                return ResourceManager.GetString("DocsShortName_nl-NL", resourceCulture);
            }
        }

        public static string DocsShortName_pl_PL {
            get {
                return ResourceManager.GetString("DocsShortName_pl-PL", resourceCulture);
            }
        }

        public static string DocsShortName_pt_BR {
            get {
                return ResourceManager.GetString("DocsShortName_pt-BR", resourceCulture);
            }
        }

        public static string DocsShortName_ru_RU {
            get {
                return ResourceManager.GetString("DocsShortName_ru-RU", resourceCulture);
            }
        }

        public static string DocsShortName_sv_SE {
            get {
                return ResourceManager.GetString("DocsShortName_sv-SE", resourceCulture);
            }
        }

        public static string DocsShortName_th_TH {
            get {
                return ResourceManager.GetString("DocsShortName_th-TH", resourceCulture);
            }
        }

        public static string DocsShortName_tr_TR {
            get {
                return ResourceManager.GetString("DocsShortName_tr-TR", resourceCulture);
            }
        }

        public static string DocsShortName_zh_CN {
            get {
                return ResourceManager.GetString("DocsShortName_zh-CN", resourceCulture);
            }
        }

        public static string DocsShortName_zh_TW {
            get {
                return ResourceManager.GetString("DocsShortName_zh-TW", resourceCulture);
            }
        }

        public static string FinishBtn_ar_SA {
            get {
                return ResourceManager.GetString("FinishBtn_ar-SA", resourceCulture);
            }
        }

        public static string FinishBtn_cs_CZ {
            get {
                return ResourceManager.GetString("FinishBtn_cs-CZ", resourceCulture);
            }
        }

        public static string FinishBtn_da_DK {
            get {
                return ResourceManager.GetString("FinishBtn_da-DK", resourceCulture);
            }
        }

        public static string FinishBtn_de_DE {
            get {
                return ResourceManager.GetString("FinishBtn_de-DE", resourceCulture);
            }
        }

        public static string FinishBtn_el_GR {
            get {
                return ResourceManager.GetString("FinishBtn_el-GR", resourceCulture);
            }
        }

        public static string FinishBtn_en_US {
            get {
                return ResourceManager.GetString("FinishBtn_en-US", resourceCulture);
            }
        }

        public static string FinishBtn_es_ES {
            get {
                return ResourceManager.GetString("FinishBtn_es-ES", resourceCulture);
            }
        }

        public static string FinishBtn_fi_FI {
            get {
                return ResourceManager.GetString("FinishBtn_fi-FI", resourceCulture);
            }
        }

        public static string FinishBtn_fr_FR {
            get {
                return ResourceManager.GetString("FinishBtn_fr-FR", resourceCulture);
            }
        }

        public static string FinishBtn_hu_HU {
            get {
                return ResourceManager.GetString("FinishBtn_hu-HU", resourceCulture);
            }
        }

        public static string FinishBtn_it_IT {
            get {
                return ResourceManager.GetString("FinishBtn_it-IT", resourceCulture);
            }
        }

        public static string FinishBtn_ja_JP {
            get {
                return ResourceManager.GetString("FinishBtn_ja-JP", resourceCulture);
            }
        }

        public static string FinishBtn_ko_KR {
            get {
                return ResourceManager.GetString("FinishBtn_ko-KR", resourceCulture);
            }
        }

        public static string FinishBtn_nb_NO {
            get {
                return ResourceManager.GetString("FinishBtn_nb-NO", resourceCulture);
            }
        }

        public static string FinishBtn_nl_NL {
            get {
                return ResourceManager.GetString("FinishBtn_nl-NL", resourceCulture);
            }
        }

        public static string FinishBtn_pl_PL {
            get {
                return ResourceManager.GetString("FinishBtn_pl-PL", resourceCulture);
            }
        }

        public static string FinishBtn_pt_BR {
            get {
                return ResourceManager.GetString("FinishBtn_pt-BR", resourceCulture);
            }
        }

        public static string FinishBtn_ru_RU {
            get {
                return ResourceManager.GetString("FinishBtn_ru-RU", resourceCulture);
            }
        }

        public static string FinishBtn_sv_SE {
            get {
                return ResourceManager.GetString("FinishBtn_sv-SE", resourceCulture);
            }
        }

        public static string FinishBtn_th_TH {
            get {
                return ResourceManager.GetString("FinishBtn_th-TH", resourceCulture);
            }
        }

        public static string FinishBtn_tr_TR {
            get {
                return ResourceManager.GetString("FinishBtn_tr-TR", resourceCulture);
            }
        }

        public static string FinishBtn_zh_CN {
            get {
                return ResourceManager.GetString("FinishBtn_zh-CN", resourceCulture);
            }
        }

        public static string FinishBtn_zh_TW {
            get {
                return ResourceManager.GetString("FinishBtn_zh-TW", resourceCulture);
            }
        }

        public static string InstallBtn_ar_SA {
            get {
                return ResourceManager.GetString("InstallBtn_ar-SA", resourceCulture);
            }
        }

        public static string InstallBtn_cs_CZ {
            get {
                return ResourceManager.GetString("InstallBtn_cs-CZ", resourceCulture);
            }
        }

        public static string InstallBtn_da_DK {
            get {
                return ResourceManager.GetString("InstallBtn_da-DK", resourceCulture);
            }
        }

        public static string InstallBtn_de_DE {
            get {
                return ResourceManager.GetString("InstallBtn_de-DE", resourceCulture);
            }
        }

        public static string InstallBtn_el_GR {
            get {
                return ResourceManager.GetString("InstallBtn_el-GR", resourceCulture);
            }
        }

        public static string InstallBtn_en_US {
            get {
                return ResourceManager.GetString("InstallBtn_en-US", resourceCulture);
            }
        }

        public static string InstallBtn_es_ES {
            get {
                return ResourceManager.GetString("InstallBtn_es-ES", resourceCulture);
            }
        }

        public static string InstallBtn_fi_FI {
            get {
                return ResourceManager.GetString("InstallBtn_fi-FI", resourceCulture);
            }
        }

        public static string InstallBtn_fr_FR {
            get {
                return ResourceManager.GetString("InstallBtn_fr-FR", resourceCulture);
            }
        }

        public static string InstallBtn_hu_HU {
            get {
                return ResourceManager.GetString("InstallBtn_hu-HU", resourceCulture);
            }
        }

        public static string InstallBtn_it_IT {
            get {
                return ResourceManager.GetString("InstallBtn_it-IT", resourceCulture);
            }
        }

        public static string InstallBtn_ja_JP {
            get {
                return ResourceManager.GetString("InstallBtn_ja-JP", resourceCulture);
            }
        }

        public static string InstallBtn_ko_KR {
            get {
                return ResourceManager.GetString("InstallBtn_ko-KR", resourceCulture);
            }
        }

        public static string InstallBtn_nb_NO {
            get {
                return ResourceManager.GetString("InstallBtn_nb-NO", resourceCulture);
            }
        }

        public static string InstallBtn_nl_NL {
            get {
                return ResourceManager.GetString("InstallBtn_nl-NL", resourceCulture);
            }
        }

        public static string InstallBtn_pl_PL {
            get {
                return ResourceManager.GetString("InstallBtn_pl-PL", resourceCulture);
            }
        }

        public static string InstallBtn_pt_BR {
            get {
                return ResourceManager.GetString("InstallBtn_pt-BR", resourceCulture);
            }
        }

        public static string InstallBtn_ru_RU {
            get {
                return ResourceManager.GetString("InstallBtn_ru-RU", resourceCulture);
            }
        }

        public static string InstallBtn_sv_SE {
            get {
                return ResourceManager.GetString("InstallBtn_sv-SE", resourceCulture);
            }
        }

        public static string InstallBtn_th_TH {
            get {
                return ResourceManager.GetString("InstallBtn_th-TH", resourceCulture);
            }
        }

        public static string InstallBtn_tr_TR {
            get {
                return ResourceManager.GetString("InstallBtn_tr-TR", resourceCulture);
            }
        }

        public static string InstallBtn_zh_CN {
            get {
                return ResourceManager.GetString("InstallBtn_zh-CN", resourceCulture);
            }
        }

        public static string InstallBtn_zh_TW {
            get {
                return ResourceManager.GetString("InstallBtn_zh-TW", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_ar_SA {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_ar-SA", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_cs_CZ {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_cs-CZ", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_da_DK {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_da-DK", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_de_DE {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_de-DE", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_el_GR {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_el-GR", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_en_US {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_en-US", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_es_ES {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_es-ES", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_fi_FI {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_fi-FI", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_fr_FR {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_fr-FR", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_hu_HU {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_hu-HU", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_it_IT {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_it-IT", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_ja_JP {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_ja-JP", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_ko_KR {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_ko-KR", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_nb_NO {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_nb-NO", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_nl_NL {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_nl-NL", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_pl_PL {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_pl-PL", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_pt_BR {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_pt-BR", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_ru_RU {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_ru-RU", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_sv_SE {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_sv-SE", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_th_TH {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_th-TH", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_tr_TR {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_tr-TR", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_zh_CN {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_zh-CN", resourceCulture);
            }
        }

        public static string InstallerAnotherNote_zh_TW {
            get {
                return ResourceManager.GetString("InstallerAnotherNote_zh-TW", resourceCulture);
            }
        }

        public static string InstallingTitle_ar_SA {
            get {
                return ResourceManager.GetString("InstallingTitle_ar-SA", resourceCulture);
            }
        }

        public static string InstallingTitle_cs_CZ {
            get {
                return ResourceManager.GetString("InstallingTitle_cs-CZ", resourceCulture);
            }
        }

        public static string InstallingTitle_da_DK {
            get {
                return ResourceManager.GetString("InstallingTitle_da-DK", resourceCulture);
            }
        }

        public static string InstallingTitle_de_DE {
            get {
                return ResourceManager.GetString("InstallingTitle_de-DE", resourceCulture);
            }
        }

        public static string InstallingTitle_el_GR {
            get {
                return ResourceManager.GetString("InstallingTitle_el-GR", resourceCulture);
            }
        }

        public static string InstallingTitle_en_US {
            get {
                return ResourceManager.GetString("InstallingTitle_en-US", resourceCulture);
            }
        }

        public static string InstallingTitle_es_ES {
            get {
                return ResourceManager.GetString("InstallingTitle_es-ES", resourceCulture);
            }
        }

        public static string InstallingTitle_fi_FI {
            get {
                return ResourceManager.GetString("InstallingTitle_fi-FI", resourceCulture);
            }
        }

        public static string InstallingTitle_fr_FR {
            get {
                return ResourceManager.GetString("InstallingTitle_fr-FR", resourceCulture);
            }
        }

        public static string InstallingTitle_hu_HU {
            get {
                return ResourceManager.GetString("InstallingTitle_hu-HU", resourceCulture);
            }
        }

        public static string InstallingTitle_it_IT {
            get {
                return ResourceManager.GetString("InstallingTitle_it-IT", resourceCulture);
            }
        }

        public static string InstallingTitle_ja_JP {
            get {
                return ResourceManager.GetString("InstallingTitle_ja-JP", resourceCulture);
            }
        }

        public static string InstallingTitle_ko_KR {
            get {
                return ResourceManager.GetString("InstallingTitle_ko-KR", resourceCulture);
            }
        }

        public static string InstallingTitle_nb_NO {
            get {
                return ResourceManager.GetString("InstallingTitle_nb-NO", resourceCulture);
            }
        }

        public static string InstallingTitle_nl_NL {
            get {
                return ResourceManager.GetString("InstallingTitle_nl-NL", resourceCulture);
            }
        }

        public static string InstallingTitle_pl_PL {
            get {
                return ResourceManager.GetString("InstallingTitle_pl-PL", resourceCulture);
            }
        }

        public static string InstallingTitle_pt_BR {
            get {
                return ResourceManager.GetString("InstallingTitle_pt-BR", resourceCulture);
            }
        }

        public static string InstallingTitle_ru_RU {
            get {
                return ResourceManager.GetString("InstallingTitle_ru-RU", resourceCulture);
            }
        }

        public static string InstallingTitle_sv_SE {
            get {
                return ResourceManager.GetString("InstallingTitle_sv-SE", resourceCulture);
            }
        }

        public static string InstallingTitle_th_TH {
            get {
                return ResourceManager.GetString("InstallingTitle_th-TH", resourceCulture);
            }
        }

        public static string InstallingTitle_tr_TR {
            get {
                return ResourceManager.GetString("InstallingTitle_tr-TR", resourceCulture);
            }
        }

        public static string InstallingTitle_zh_CN {
            get {
                return ResourceManager.GetString("InstallingTitle_zh-CN", resourceCulture);
            }
        }

        public static string InstallingTitle_zh_TW {
            get {
                return ResourceManager.GetString("InstallingTitle_zh-TW", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_ar_SA {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_ar-SA", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_cs_CZ {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_cs-CZ", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_da_DK {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_da-DK", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_de_DE {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_de-DE", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_el_GR {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_el-GR", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_en_US {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_en-US", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_es_ES {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_es-ES", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_fi_FI {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_fi-FI", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_fr_FR {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_fr-FR", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_hu_HU {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_hu-HU", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_it_IT {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_it-IT", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_ja_JP {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_ja-JP", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_ko_KR {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_ko-KR", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_nb_NO {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_nb-NO", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_nl_NL {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_nl-NL", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_pl_PL {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_pl-PL", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_pt_BR {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_pt-BR", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_ru_RU {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_ru-RU", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_sv_SE {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_sv-SE", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_th_TH {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_th-TH", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_tr_TR {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_tr-TR", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_zh_CN {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_zh-CN", resourceCulture);
            }
        }

        public static string InstallsWaitingNote_zh_TW {
            get {
                return ResourceManager.GetString("InstallsWaitingNote_zh-TW", resourceCulture);
            }
        }

        public static string LicenseAgreement_ar_SA {
            get {
                return ResourceManager.GetString("LicenseAgreement_ar-SA", resourceCulture);
            }
        }

        public static string LicenseAgreement_cs_CZ {
            get {
                return ResourceManager.GetString("LicenseAgreement_cs-CZ", resourceCulture);
            }
        }

        public static string LicenseAgreement_da_DK {
            get {
                return ResourceManager.GetString("LicenseAgreement_da-DK", resourceCulture);
            }
        }

        public static string LicenseAgreement_de_DE {
            get {
                return ResourceManager.GetString("LicenseAgreement_de-DE", resourceCulture);
            }
        }

        public static string LicenseAgreement_el_GR {
            get {
                return ResourceManager.GetString("LicenseAgreement_el-GR", resourceCulture);
            }
        }

        public static string LicenseAgreement_en_US {
            get {
                return ResourceManager.GetString("LicenseAgreement_en-US", resourceCulture);
            }
        }

        public static string LicenseAgreement_es_ES {
            get {
                return ResourceManager.GetString("LicenseAgreement_es-ES", resourceCulture);
            }
        }

        public static string LicenseAgreement_fi_FI {
            get {
                return ResourceManager.GetString("LicenseAgreement_fi-FI", resourceCulture);
            }
        }

        public static string LicenseAgreement_fr_FR {
            get {
                return ResourceManager.GetString("LicenseAgreement_fr-FR", resourceCulture);
            }
        }

        public static string LicenseAgreement_hu_HU {
            get {
                return ResourceManager.GetString("LicenseAgreement_hu-HU", resourceCulture);
            }
        }

        public static string LicenseAgreement_it_IT {
            get {
                return ResourceManager.GetString("LicenseAgreement_it-IT", resourceCulture);
            }
        }

        public static string LicenseAgreement_ja_JP {
            get {
                return ResourceManager.GetString("LicenseAgreement_ja-JP", resourceCulture);
            }
        }

        public static string LicenseAgreement_ko_KR {
            get {
                return ResourceManager.GetString("LicenseAgreement_ko-KR", resourceCulture);
            }
        }

        public static string LicenseAgreement_nb_NO {
            get {
                return ResourceManager.GetString("LicenseAgreement_nb-NO", resourceCulture);
            }
        }

        public static string LicenseAgreement_nl_NL {
            get {
                return ResourceManager.GetString("LicenseAgreement_nl-NL", resourceCulture);
            }
        }

        public static string LicenseAgreement_pl_PL {
            get {
                return ResourceManager.GetString("LicenseAgreement_pl-PL", resourceCulture);
            }
        }

        public static string LicenseAgreement_pt_BR {
            get {
                return ResourceManager.GetString("LicenseAgreement_pt-BR", resourceCulture);
            }
        }

        public static string LicenseAgreement_ru_RU {
            get {
                return ResourceManager.GetString("LicenseAgreement_ru-RU", resourceCulture);
            }
        }

        public static string LicenseAgreement_sv_SE {
            get {
                return ResourceManager.GetString("LicenseAgreement_sv-SE", resourceCulture);
            }
        }

        public static string LicenseAgreement_th_TH {
            get {
                return ResourceManager.GetString("LicenseAgreement_th-TH", resourceCulture);
            }
        }

        public static string LicenseAgreement_tr_TR {
            get {
                return ResourceManager.GetString("LicenseAgreement_tr-TR", resourceCulture);
            }
        }

        public static string LicenseAgreement_zh_CN {
            get {
                return ResourceManager.GetString("LicenseAgreement_zh-CN", resourceCulture);
            }
        }

        public static string LicenseAgreement_zh_TW {
            get {
                return ResourceManager.GetString("LicenseAgreement_zh-TW", resourceCulture);
            }
        }

        public static string NextBtn_ar_SA {
            get {
                return ResourceManager.GetString("NextBtn_ar-SA", resourceCulture);
            }
        }

        public static string NextBtn_cs_CZ {
            get {
                return ResourceManager.GetString("NextBtn_cs-CZ", resourceCulture);
            }
        }

        public static string NextBtn_da_DK {
            get {
                return ResourceManager.GetString("NextBtn_da-DK", resourceCulture);
            }
        }

        public static string NextBtn_de_DE {
            get {
                return ResourceManager.GetString("NextBtn_de-DE", resourceCulture);
            }
        }

        public static string NextBtn_el_GR {
            get {
                return ResourceManager.GetString("NextBtn_el-GR", resourceCulture);
            }
        }

        public static string NextBtn_en_US {
            get {
                return ResourceManager.GetString("NextBtn_en-US", resourceCulture);
            }
        }

        public static string NextBtn_es_ES {
            get {
                return ResourceManager.GetString("NextBtn_es-ES", resourceCulture);
            }
        }

        public static string NextBtn_fi_FI {
            get {
                return ResourceManager.GetString("NextBtn_fi-FI", resourceCulture);
            }
        }

        public static string NextBtn_fr_FR {
            get {
                return ResourceManager.GetString("NextBtn_fr-FR", resourceCulture);
            }
        }

        public static string NextBtn_hu_HU {
            get {
                return ResourceManager.GetString("NextBtn_hu-HU", resourceCulture);
            }
        }

        public static string NextBtn_it_IT {
            get {
                return ResourceManager.GetString("NextBtn_it-IT", resourceCulture);
            }
        }

        public static string NextBtn_ja_JP {
            get {
                return ResourceManager.GetString("NextBtn_ja-JP", resourceCulture);
            }
        }

        public static string NextBtn_ko_KR {
            get {
                return ResourceManager.GetString("NextBtn_ko-KR", resourceCulture);
            }
        }

        public static string NextBtn_nb_NO {
            get {
                return ResourceManager.GetString("NextBtn_nb-NO", resourceCulture);
            }
        }

        public static string NextBtn_nl_NL {
            get {
                return ResourceManager.GetString("NextBtn_nl-NL", resourceCulture);
            }
        }

        public static string NextBtn_pl_PL {
            get {
                return ResourceManager.GetString("NextBtn_pl-PL", resourceCulture);
            }
        }

        public static string NextBtn_pt_BR {
            get {
                return ResourceManager.GetString("NextBtn_pt-BR", resourceCulture);
            }
        }

        public static string NextBtn_ru_RU {
            get {
                return ResourceManager.GetString("NextBtn_ru-RU", resourceCulture);
            }
        }

        public static string NextBtn_sv_SE {
            get {
                return ResourceManager.GetString("NextBtn_sv-SE", resourceCulture);
            }
        }

        public static string NextBtn_th_TH {
            get {
                return ResourceManager.GetString("NextBtn_th-TH", resourceCulture);
            }
        }

        public static string NextBtn_tr_TR {
            get {
                return ResourceManager.GetString("NextBtn_tr-TR", resourceCulture);
            }
        }

        public static string NextBtn_zh_CN {
            get {
                return ResourceManager.GetString("NextBtn_zh-CN", resourceCulture);
            }
        }

        public static string NextBtn_zh_TW {
            get {
                return ResourceManager.GetString("NextBtn_zh-TW", resourceCulture);
            }
        }

        public static string NoPrivileges_ar_SA {
            get {
                return ResourceManager.GetString("NoPrivileges_ar-SA", resourceCulture);
            }
        }

        public static string NoPrivileges_cs_CZ {
            get {
                return ResourceManager.GetString("NoPrivileges_cs-CZ", resourceCulture);
            }
        }

        public static string NoPrivileges_da_DK {
            get {
                return ResourceManager.GetString("NoPrivileges_da-DK", resourceCulture);
            }
        }

        public static string NoPrivileges_de_DE {
            get {
                return ResourceManager.GetString("NoPrivileges_de-DE", resourceCulture);
            }
        }

        public static string NoPrivileges_el_GR {
            get {
                return ResourceManager.GetString("NoPrivileges_el-GR", resourceCulture);
            }
        }

        public static string NoPrivileges_en_US {
            get {
                return ResourceManager.GetString("NoPrivileges_en-US", resourceCulture);
            }
        }

        public static string NoPrivileges_es_ES {
            get {
                return ResourceManager.GetString("NoPrivileges_es-ES", resourceCulture);
            }
        }

        public static string NoPrivileges_fi_FI {
            get {
                return ResourceManager.GetString("NoPrivileges_fi-FI", resourceCulture);
            }
        }

        public static string NoPrivileges_fr_FR {
            get {
                return ResourceManager.GetString("NoPrivileges_fr-FR", resourceCulture);
            }
        }

        public static string NoPrivileges_hu_HU {
            get {
                return ResourceManager.GetString("NoPrivileges_hu-HU", resourceCulture);
            }
        }

        public static string NoPrivileges_it_IT {
            get {
                return ResourceManager.GetString("NoPrivileges_it-IT", resourceCulture);
            }
        }

        public static string NoPrivileges_ja_JP {
            get {
                return ResourceManager.GetString("NoPrivileges_ja-JP", resourceCulture);
            }
        }

        public static string NoPrivileges_ko_KR {
            get {
                return ResourceManager.GetString("NoPrivileges_ko-KR", resourceCulture);
            }
        }

        public static string NoPrivileges_nb_NO {
            get {
                return ResourceManager.GetString("NoPrivileges_nb-NO", resourceCulture);
            }
        }

        public static string NoPrivileges_nl_NL {
            get {
                return ResourceManager.GetString("NoPrivileges_nl-NL", resourceCulture);
            }
        }

        public static string NoPrivileges_pl_PL {
            get {
                return ResourceManager.GetString("NoPrivileges_pl-PL", resourceCulture);
            }
        }

        public static string NoPrivileges_pt_BR {
            get {
                return ResourceManager.GetString("NoPrivileges_pt-BR", resourceCulture);
            }
        }

        public static string NoPrivileges_ru_RU {
            get {
                return ResourceManager.GetString("NoPrivileges_ru-RU", resourceCulture);
            }
        }

        public static string NoPrivileges_sv_SE {
            get {
                return ResourceManager.GetString("NoPrivileges_sv-SE", resourceCulture);
            }
        }

        public static string NoPrivileges_th_TH {
            get {
                return ResourceManager.GetString("NoPrivileges_th-TH", resourceCulture);
            }
        }

        public static string NoPrivileges_tr_TR {
            get {
                return ResourceManager.GetString("NoPrivileges_tr-TR", resourceCulture);
            }
        }

        public static string NoPrivileges_zh_CN {
            get {
                return ResourceManager.GetString("NoPrivileges_zh-CN", resourceCulture);
            }
        }

        public static string NoPrivileges_zh_TW {
            get {
                return ResourceManager.GetString("NoPrivileges_zh-TW", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_ar_SA {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_ar-SA", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_cs_CZ {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_cs-CZ", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_da_DK {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_da-DK", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_de_DE {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_de-DE", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_el_GR {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_el-GR", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_en_US {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_en-US", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_es_ES {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_es-ES", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_fi_FI {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_fi-FI", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_fr_FR {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_fr-FR", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_hu_HU {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_hu-HU", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_it_IT {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_it-IT", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_ja_JP {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_ja-JP", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_ko_KR {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_ko-KR", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_nb_NO {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_nb-NO", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_nl_NL {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_nl-NL", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_pl_PL {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_pl-PL", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_pt_BR {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_pt-BR", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_ru_RU {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_ru-RU", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_sv_SE {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_sv-SE", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_th_TH {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_th-TH", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_tr_TR {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_tr-TR", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_zh_CN {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_zh-CN", resourceCulture);
            }
        }

        public static string OldVersionToUpgradeVersion_zh_TW {
            get {
                return ResourceManager.GetString("OldVersionToUpgradeVersion_zh-TW", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_ar_SA {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_ar-SA", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_cs_CZ {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_cs-CZ", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_da_DK {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_da-DK", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_de_DE {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_de-DE", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_el_GR {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_el-GR", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_en_US {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_en-US", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_es_ES {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_es-ES", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_fi_FI {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_fi-FI", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_fr_FR {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_fr-FR", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_hu_HU {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_hu-HU", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_it_IT {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_it-IT", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_ja_JP {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_ja-JP", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_ko_KR {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_ko-KR", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_nb_NO {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_nb-NO", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_nl_NL {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_nl-NL", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_pl_PL {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_pl-PL", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_pt_BR {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_pt-BR", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_ru_RU {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_ru-RU", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_sv_SE {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_sv-SE", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_th_TH {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_th-TH", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_tr_TR {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_tr-TR", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_zh_CN {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_zh-CN", resourceCulture);
            }
        }

        public static string RemovalSuccessfully_zh_TW {
            get {
                return ResourceManager.GetString("RemovalSuccessfully_zh-TW", resourceCulture);
            }
        }

        public static string RemoveBtn_ar_SA {
            get {
                return ResourceManager.GetString("RemoveBtn_ar-SA", resourceCulture);
            }
        }

        public static string RemoveBtn_cs_CZ {
            get {
                return ResourceManager.GetString("RemoveBtn_cs-CZ", resourceCulture);
            }
        }

        public static string RemoveBtn_da_DK {
            get {
                return ResourceManager.GetString("RemoveBtn_da-DK", resourceCulture);
            }
        }

        public static string RemoveBtn_de_DE {
            get {
                return ResourceManager.GetString("RemoveBtn_de-DE", resourceCulture);
            }
        }

        public static string RemoveBtn_el_GR {
            get {
                return ResourceManager.GetString("RemoveBtn_el-GR", resourceCulture);
            }
        }

        public static string RemoveBtn_en_US {
            get {
                return ResourceManager.GetString("RemoveBtn_en-US", resourceCulture);
            }
        }

        public static string RemoveBtn_es_ES {
            get {
                return ResourceManager.GetString("RemoveBtn_es-ES", resourceCulture);
            }
        }

        public static string RemoveBtn_fi_FI {
            get {
                return ResourceManager.GetString("RemoveBtn_fi-FI", resourceCulture);
            }
        }

        public static string RemoveBtn_fr_FR {
            get {
                return ResourceManager.GetString("RemoveBtn_fr-FR", resourceCulture);
            }
        }

        public static string RemoveBtn_hu_HU {
            get {
                return ResourceManager.GetString("RemoveBtn_hu-HU", resourceCulture);
            }
        }

        public static string RemoveBtn_it_IT {
            get {
                return ResourceManager.GetString("RemoveBtn_it-IT", resourceCulture);
            }
        }

        public static string RemoveBtn_ja_JP {
            get {
                return ResourceManager.GetString("RemoveBtn_ja-JP", resourceCulture);
            }
        }

        public static string RemoveBtn_ko_KR {
            get {
                return ResourceManager.GetString("RemoveBtn_ko-KR", resourceCulture);
            }
        }

        public static string RemoveBtn_nb_NO {
            get {
                return ResourceManager.GetString("RemoveBtn_nb-NO", resourceCulture);
            }
        }

        public static string RemoveBtn_nl_NL {
            get {
                return ResourceManager.GetString("RemoveBtn_nl-NL", resourceCulture);
            }
        }

        public static string RemoveBtn_pl_PL {
            get {
                return ResourceManager.GetString("RemoveBtn_pl-PL", resourceCulture);
            }
        }

        public static string RemoveBtn_pt_BR {
            get {
                return ResourceManager.GetString("RemoveBtn_pt-BR", resourceCulture);
            }
        }

        public static string RemoveBtn_ru_RU {
            get {
                return ResourceManager.GetString("RemoveBtn_ru-RU", resourceCulture);
            }
        }

        public static string RemoveBtn_sv_SE {
            get {
                return ResourceManager.GetString("RemoveBtn_sv-SE", resourceCulture);
            }
        }

        public static string RemoveBtn_th_TH {
            get {
                return ResourceManager.GetString("RemoveBtn_th-TH", resourceCulture);
            }
        }

        public static string RemoveBtn_tr_TR {
            get {
                return ResourceManager.GetString("RemoveBtn_tr-TR", resourceCulture);
            }
        }

        public static string RemoveBtn_zh_CN {
            get {
                return ResourceManager.GetString("RemoveBtn_zh-CN", resourceCulture);
            }
        }

        public static string RemoveBtn_zh_TW {
            get {
                return ResourceManager.GetString("RemoveBtn_zh-TW", resourceCulture);
            }
        }

        public static string RemovesNote_ar_SA {
            get {
                return ResourceManager.GetString("RemovesNote_ar-SA", resourceCulture);
            }
        }

        public static string RemovesNote_cs_CZ {
            get {
                return ResourceManager.GetString("RemovesNote_cs-CZ", resourceCulture);
            }
        }

        public static string RemovesNote_da_DK {
            get {
                return ResourceManager.GetString("RemovesNote_da-DK", resourceCulture);
            }
        }

        public static string RemovesNote_de_DE {
            get {
                return ResourceManager.GetString("RemovesNote_de-DE", resourceCulture);
            }
        }

        public static string RemovesNote_el_GR {
            get {
                return ResourceManager.GetString("RemovesNote_el-GR", resourceCulture);
            }
        }

        public static string RemovesNote_en_US {
            get {
                return ResourceManager.GetString("RemovesNote_en-US", resourceCulture);
            }
        }

        public static string RemovesNote_es_ES {
            get {
                return ResourceManager.GetString("RemovesNote_es-ES", resourceCulture);
            }
        }

        public static string RemovesNote_fi_FI {
            get {
                return ResourceManager.GetString("RemovesNote_fi-FI", resourceCulture);
            }
        }

        public static string RemovesNote_fr_FR {
            get {
                return ResourceManager.GetString("RemovesNote_fr-FR", resourceCulture);
            }
        }

        public static string RemovesNote_hu_HU {
            get {
                return ResourceManager.GetString("RemovesNote_hu-HU", resourceCulture);
            }
        }

        public static string RemovesNote_it_IT {
            get {
                return ResourceManager.GetString("RemovesNote_it-IT", resourceCulture);
            }
        }

        public static string RemovesNote_ja_JP {
            get {
                return ResourceManager.GetString("RemovesNote_ja-JP", resourceCulture);
            }
        }

        public static string RemovesNote_ko_KR {
            get {
                return ResourceManager.GetString("RemovesNote_ko-KR", resourceCulture);
            }
        }

        public static string RemovesNote_nb_NO {
            get {
                return ResourceManager.GetString("RemovesNote_nb-NO", resourceCulture);
            }
        }

        public static string RemovesNote_nl_NL {
            get {
                return ResourceManager.GetString("RemovesNote_nl-NL", resourceCulture);
            }
        }

        public static string RemovesNote_pl_PL {
            get {
                return ResourceManager.GetString("RemovesNote_pl-PL", resourceCulture);
            }
        }

        public static string RemovesNote_pt_BR {
            get {
                return ResourceManager.GetString("RemovesNote_pt-BR", resourceCulture);
            }
        }

        public static string RemovesNote_ru_RU {
            get {
                return ResourceManager.GetString("RemovesNote_ru-RU", resourceCulture);
            }
        }

        public static string RemovesNote_sv_SE {
            get {
                return ResourceManager.GetString("RemovesNote_sv-SE", resourceCulture);
            }
        }

        public static string RemovesNote_th_TH {
            get {
                return ResourceManager.GetString("RemovesNote_th-TH", resourceCulture);
            }
        }

        public static string RemovesNote_tr_TR {
            get {
                return ResourceManager.GetString("RemovesNote_tr-TR", resourceCulture);
            }
        }

        public static string RemovesNote_zh_CN {
            get {
                return ResourceManager.GetString("RemovesNote_zh-CN", resourceCulture);
            }
        }

        public static string RemovesNote_zh_TW {
            get {
                return ResourceManager.GetString("RemovesNote_zh-TW", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_ar_SA {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_ar-SA", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_cs_CZ {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_cs-CZ", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_da_DK {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_da-DK", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_de_DE {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_de-DE", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_el_GR {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_el-GR", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_en_US {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_en-US", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_es_ES {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_es-ES", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_fi_FI {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_fi-FI", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_fr_FR {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_fr-FR", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_hu_HU {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_hu-HU", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_it_IT {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_it-IT", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_ja_JP {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_ja-JP", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_ko_KR {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_ko-KR", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_nb_NO {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_nb-NO", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_nl_NL {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_nl-NL", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_pl_PL {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_pl-PL", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_pt_BR {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_pt-BR", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_ru_RU {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_ru-RU", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_sv_SE {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_sv-SE", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_th_TH {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_th-TH", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_tr_TR {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_tr-TR", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_zh_CN {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_zh-CN", resourceCulture);
            }
        }

        public static string RemovesWaitingNote_zh_TW {
            get {
                return ResourceManager.GetString("RemovesWaitingNote_zh-TW", resourceCulture);
            }
        }

        public static string RemovingTitle_ar_SA {
            get {
                return ResourceManager.GetString("RemovingTitle_ar-SA", resourceCulture);
            }
        }

        public static string RemovingTitle_cs_CZ {
            get {
                return ResourceManager.GetString("RemovingTitle_cs-CZ", resourceCulture);
            }
        }

        public static string RemovingTitle_da_DK {
            get {
                return ResourceManager.GetString("RemovingTitle_da-DK", resourceCulture);
            }
        }

        public static string RemovingTitle_de_DE {
            get {
                return ResourceManager.GetString("RemovingTitle_de-DE", resourceCulture);
            }
        }

        public static string RemovingTitle_el_GR {
            get {
                return ResourceManager.GetString("RemovingTitle_el-GR", resourceCulture);
            }
        }

        public static string RemovingTitle_en_US {
            get {
                return ResourceManager.GetString("RemovingTitle_en-US", resourceCulture);
            }
        }

        public static string RemovingTitle_es_ES {
            get {
                return ResourceManager.GetString("RemovingTitle_es-ES", resourceCulture);
            }
        }

        public static string RemovingTitle_fi_FI {
            get {
                return ResourceManager.GetString("RemovingTitle_fi-FI", resourceCulture);
            }
        }

        public static string RemovingTitle_fr_FR {
            get {
                return ResourceManager.GetString("RemovingTitle_fr-FR", resourceCulture);
            }
        }

        public static string RemovingTitle_hu_HU {
            get {
                return ResourceManager.GetString("RemovingTitle_hu-HU", resourceCulture);
            }
        }

        public static string RemovingTitle_it_IT {
            get {
                return ResourceManager.GetString("RemovingTitle_it-IT", resourceCulture);
            }
        }

        public static string RemovingTitle_ja_JP {
            get {
                return ResourceManager.GetString("RemovingTitle_ja-JP", resourceCulture);
            }
        }

        public static string RemovingTitle_ko_KR {
            get {
                return ResourceManager.GetString("RemovingTitle_ko-KR", resourceCulture);
            }
        }

        public static string RemovingTitle_nb_NO {
            get {
                return ResourceManager.GetString("RemovingTitle_nb-NO", resourceCulture);
            }
        }

        public static string RemovingTitle_nl_NL {
            get {
                return ResourceManager.GetString("RemovingTitle_nl-NL", resourceCulture);
            }
        }

        public static string RemovingTitle_pl_PL {
            get {
                return ResourceManager.GetString("RemovingTitle_pl-PL", resourceCulture);
            }
        }

        public static string RemovingTitle_pt_BR {
            get {
                return ResourceManager.GetString("RemovingTitle_pt-BR", resourceCulture);
            }
        }

        public static string RemovingTitle_ru_RU {
            get {
                return ResourceManager.GetString("RemovingTitle_ru-RU", resourceCulture);
            }
        }

        public static string RemovingTitle_sv_SE {
            get {
                return ResourceManager.GetString("RemovingTitle_sv-SE", resourceCulture);
            }
        }

        public static string RemovingTitle_th_TH {
            get {
                return ResourceManager.GetString("RemovingTitle_th-TH", resourceCulture);
            }
        }

        public static string RemovingTitle_tr_TR {
            get {
                return ResourceManager.GetString("RemovingTitle_tr-TR", resourceCulture);
            }
        }

        public static string RemovingTitle_zh_CN {
            get {
                return ResourceManager.GetString("RemovingTitle_zh-CN", resourceCulture);
            }
        }

        public static string RemovingTitle_zh_TW {
            get {
                return ResourceManager.GetString("RemovingTitle_zh-TW", resourceCulture);
            }
        }

        public static string UninstallCheck_ar_SA {
            get {
                return ResourceManager.GetString("UninstallCheck_ar-SA", resourceCulture);
            }
        }

        public static string UninstallCheck_cs_CZ {
            get {
                return ResourceManager.GetString("UninstallCheck_cs-CZ", resourceCulture);
            }
        }

        public static string UninstallCheck_da_DK {
            get {
                return ResourceManager.GetString("UninstallCheck_da-DK", resourceCulture);
            }
        }

        public static string UninstallCheck_de_DE {
            get {
                return ResourceManager.GetString("UninstallCheck_de-DE", resourceCulture);
            }
        }

        public static string UninstallCheck_el_GR {
            get {
                return ResourceManager.GetString("UninstallCheck_el-GR", resourceCulture);
            }
        }

        public static string UninstallCheck_en_US {
            get {
                return ResourceManager.GetString("UninstallCheck_en-US", resourceCulture);
            }
        }

        public static string UninstallCheck_es_ES {
            get {
                return ResourceManager.GetString("UninstallCheck_es-ES", resourceCulture);
            }
        }

        public static string UninstallCheck_fi_FI {
            get {
                return ResourceManager.GetString("UninstallCheck_fi-FI", resourceCulture);
            }
        }

        public static string UninstallCheck_fr_FR {
            get {
                return ResourceManager.GetString("UninstallCheck_fr-FR", resourceCulture);
            }
        }

        public static string UninstallCheck_hu_HU {
            get {
                return ResourceManager.GetString("UninstallCheck_hu-HU", resourceCulture);
            }
        }

        public static string UninstallCheck_it_IT {
            get {
                return ResourceManager.GetString("UninstallCheck_it-IT", resourceCulture);
            }
        }

        public static string UninstallCheck_ja_JP {
            get {
                return ResourceManager.GetString("UninstallCheck_ja-JP", resourceCulture);
            }
        }

        public static string UninstallCheck_ko_KR {
            get {
                return ResourceManager.GetString("UninstallCheck_ko-KR", resourceCulture);
            }
        }

        public static string UninstallCheck_nb_NO {
            get {
                return ResourceManager.GetString("UninstallCheck_nb-NO", resourceCulture);
            }
        }

        public static string UninstallCheck_nl_NL {
            get {
                return ResourceManager.GetString("UninstallCheck_nl-NL", resourceCulture);
            }
        }

        public static string UninstallCheck_pl_PL {
            get {
                return ResourceManager.GetString("UninstallCheck_pl-PL", resourceCulture);
            }
        }

        public static string UninstallCheck_pt_BR {
            get {
                return ResourceManager.GetString("UninstallCheck_pt-BR", resourceCulture);
            }
        }

        public static string UninstallCheck_ru_RU {
            get {
                return ResourceManager.GetString("UninstallCheck_ru-RU", resourceCulture);
            }
        }

        public static string UninstallCheck_sv_SE {
            get {
                return ResourceManager.GetString("UninstallCheck_sv-SE", resourceCulture);
            }
        }

        public static string UninstallCheck_th_TH {
            get {
                return ResourceManager.GetString("UninstallCheck_th-TH", resourceCulture);
            }
        }

        public static string UninstallCheck_tr_TR {
            get {
                return ResourceManager.GetString("UninstallCheck_tr-TR", resourceCulture);
            }
        }

        public static string UninstallCheck_zh_CN {
            get {
                return ResourceManager.GetString("UninstallCheck_zh-CN", resourceCulture);
            }
        }

        public static string UninstallCheck_zh_TW {
            get {
                return ResourceManager.GetString("UninstallCheck_zh-TW", resourceCulture);
            }
        }

        public static string UpdateBtn_ar_SA {
            get {
                return ResourceManager.GetString("UpdateBtn_ar-SA", resourceCulture);
            }
        }

        public static string UpdateBtn_cs_CZ {
            get {
                return ResourceManager.GetString("UpdateBtn_cs-CZ", resourceCulture);
            }
        }

        public static string UpdateBtn_da_DK {
            get {
                return ResourceManager.GetString("UpdateBtn_da-DK", resourceCulture);
            }
        }

        public static string UpdateBtn_de_DE {
            get {
                return ResourceManager.GetString("UpdateBtn_de-DE", resourceCulture);
            }
        }

        public static string UpdateBtn_el_GR {
            get {
                return ResourceManager.GetString("UpdateBtn_el-GR", resourceCulture);
            }
        }

        public static string UpdateBtn_en_US {
            get {
                return ResourceManager.GetString("UpdateBtn_en-US", resourceCulture);
            }
        }

        public static string UpdateBtn_es_ES {
            get {
                return ResourceManager.GetString("UpdateBtn_es-ES", resourceCulture);
            }
        }

        public static string UpdateBtn_fi_FI {
            get {
                return ResourceManager.GetString("UpdateBtn_fi-FI", resourceCulture);
            }
        }

        public static string UpdateBtn_fr_FR {
            get {
                return ResourceManager.GetString("UpdateBtn_fr-FR", resourceCulture);
            }
        }

        public static string UpdateBtn_hu_HU {
            get {
                return ResourceManager.GetString("UpdateBtn_hu-HU", resourceCulture);
            }
        }

        public static string UpdateBtn_it_IT {
            get {
                return ResourceManager.GetString("UpdateBtn_it-IT", resourceCulture);
            }
        }

        public static string UpdateBtn_ja_JP {
            get {
                return ResourceManager.GetString("UpdateBtn_ja-JP", resourceCulture);
            }
        }

        public static string UpdateBtn_ko_KR {
            get {
                return ResourceManager.GetString("UpdateBtn_ko-KR", resourceCulture);
            }
        }

        public static string UpdateBtn_nb_NO {
            get {
                return ResourceManager.GetString("UpdateBtn_nb-NO", resourceCulture);
            }
        }

        public static string UpdateBtn_nl_NL {
            get {
                return ResourceManager.GetString("UpdateBtn_nl-NL", resourceCulture);
            }
        }

        public static string UpdateBtn_pl_PL {
            get {
                return ResourceManager.GetString("UpdateBtn_pl-PL", resourceCulture);
            }
        }

        public static string UpdateBtn_pt_BR {
            get {
                return ResourceManager.GetString("UpdateBtn_pt-BR", resourceCulture);
            }
        }

        public static string UpdateBtn_ru_RU {
            get {
                return ResourceManager.GetString("UpdateBtn_ru-RU", resourceCulture);
            }
        }

        public static string UpdateBtn_sv_SE {
            get {
                return ResourceManager.GetString("UpdateBtn_sv-SE", resourceCulture);
            }
        }

        public static string UpdateBtn_th_TH {
            get {
                return ResourceManager.GetString("UpdateBtn_th-TH", resourceCulture);
            }
        }

        public static string UpdateBtn_tr_TR {
            get {
                return ResourceManager.GetString("UpdateBtn_tr-TR", resourceCulture);
            }
        }

        public static string UpdateBtn_zh_CN {
            get {
                return ResourceManager.GetString("UpdateBtn_zh-CN", resourceCulture);
            }
        }

        public static string UpdateBtn_zh_TW {
            get {
                return ResourceManager.GetString("UpdateBtn_zh-TW", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_ar_SA {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_ar-SA", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_cs_CZ {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_cs-CZ", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_da_DK {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_da-DK", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_de_DE {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_de-DE", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_el_GR {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_el-GR", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_en_US {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_en-US", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_es_ES {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_es-ES", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_fi_FI {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_fi-FI", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_fr_FR {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_fr-FR", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_hu_HU {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_hu-HU", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_it_IT {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_it-IT", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_ja_JP {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_ja-JP", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_ko_KR {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_ko-KR", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_nb_NO {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_nb-NO", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_nl_NL {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_nl-NL", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_pl_PL {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_pl-PL", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_pt_BR {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_pt-BR", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_ru_RU {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_ru-RU", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_sv_SE {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_sv-SE", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_th_TH {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_th-TH", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_tr_TR {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_tr-TR", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_zh_CN {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_zh-CN", resourceCulture);
            }
        }

        public static string UpdatesWaitingNote_zh_TW {
            get {
                return ResourceManager.GetString("UpdatesWaitingNote_zh-TW", resourceCulture);
            }
        }

        public static string UpdatingTitle_ar_SA {
            get {
                return ResourceManager.GetString("UpdatingTitle_ar-SA", resourceCulture);
            }
        }

        public static string UpdatingTitle_cs_CZ {
            get {
                return ResourceManager.GetString("UpdatingTitle_cs-CZ", resourceCulture);
            }
        }

        public static string UpdatingTitle_da_DK {
            get {
                return ResourceManager.GetString("UpdatingTitle_da-DK", resourceCulture);
            }
        }

        public static string UpdatingTitle_de_DE {
            get {
                return ResourceManager.GetString("UpdatingTitle_de-DE", resourceCulture);
            }
        }

        public static string UpdatingTitle_el_GR {
            get {
                return ResourceManager.GetString("UpdatingTitle_el-GR", resourceCulture);
            }
        }

        public static string UpdatingTitle_en_US {
            get {
                return ResourceManager.GetString("UpdatingTitle_en-US", resourceCulture);
            }
        }

        public static string UpdatingTitle_es_ES {
            get {
                return ResourceManager.GetString("UpdatingTitle_es-ES", resourceCulture);
            }
        }

        public static string UpdatingTitle_fi_FI {
            get {
                return ResourceManager.GetString("UpdatingTitle_fi-FI", resourceCulture);
            }
        }

        public static string UpdatingTitle_fr_FR {
            get {
                return ResourceManager.GetString("UpdatingTitle_fr-FR", resourceCulture);
            }
        }

        public static string UpdatingTitle_hu_HU {
            get {
                return ResourceManager.GetString("UpdatingTitle_hu-HU", resourceCulture);
            }
        }

        public static string UpdatingTitle_it_IT {
            get {
                return ResourceManager.GetString("UpdatingTitle_it-IT", resourceCulture);
            }
        }

        public static string UpdatingTitle_ja_JP {
            get {
                return ResourceManager.GetString("UpdatingTitle_ja-JP", resourceCulture);
            }
        }

        public static string UpdatingTitle_ko_KR {
            get {
                return ResourceManager.GetString("UpdatingTitle_ko-KR", resourceCulture);
            }
        }

        public static string UpdatingTitle_nb_NO {
            get {
                return ResourceManager.GetString("UpdatingTitle_nb-NO", resourceCulture);
            }
        }

        public static string UpdatingTitle_nl_NL {
            get {
                return ResourceManager.GetString("UpdatingTitle_nl-NL", resourceCulture);
            }
        }

        public static string UpdatingTitle_pl_PL {
            get {
                return ResourceManager.GetString("UpdatingTitle_pl-PL", resourceCulture);
            }
        }

        public static string UpdatingTitle_pt_BR {
            get {
                return ResourceManager.GetString("UpdatingTitle_pt-BR", resourceCulture);
            }
        }

        public static string UpdatingTitle_ru_RU {
            get {
                return ResourceManager.GetString("UpdatingTitle_ru-RU", resourceCulture);
            }
        }

        public static string UpdatingTitle_sv_SE {
            get {
                return ResourceManager.GetString("UpdatingTitle_sv-SE", resourceCulture);
            }
        }

        public static string UpdatingTitle_th_TH {
            get {
                return ResourceManager.GetString("UpdatingTitle_th-TH", resourceCulture);
            }
        }

        public static string UpdatingTitle_tr_TR {
            get {
                return ResourceManager.GetString("UpdatingTitle_tr-TR", resourceCulture);
            }
        }

        public static string UpdatingTitle_zh_CN {
            get {
                return ResourceManager.GetString("UpdatingTitle_zh-CN", resourceCulture);
            }
        }

        public static string UpdatingTitle_zh_TW {
            get {
                return ResourceManager.GetString("UpdatingTitle_zh-TW", resourceCulture);
            }
        }

        public static string VersionCheck_ar_SA {
            get {
                return ResourceManager.GetString("VersionCheck_ar-SA", resourceCulture);
            }
        }

        public static string VersionCheck_cs_CZ {
            get {
                return ResourceManager.GetString("VersionCheck_cs-CZ", resourceCulture);
            }
        }

        public static string VersionCheck_da_DK {
            get {
                return ResourceManager.GetString("VersionCheck_da-DK", resourceCulture);
            }
        }

        public static string VersionCheck_de_DE {
            get {
                return ResourceManager.GetString("VersionCheck_de-DE", resourceCulture);
            }
        }

        public static string VersionCheck_el_GR {
            get {
                return ResourceManager.GetString("VersionCheck_el-GR", resourceCulture);
            }
        }

        public static string VersionCheck_en_US {
            get {
                return ResourceManager.GetString("VersionCheck_en-US", resourceCulture);
            }
        }

        public static string VersionCheck_es_ES {
            get {
                return ResourceManager.GetString("VersionCheck_es-ES", resourceCulture);
            }
        }

        public static string VersionCheck_fi_FI {
            get {
                return ResourceManager.GetString("VersionCheck_fi-FI", resourceCulture);
            }
        }

        public static string VersionCheck_fr_FR {
            get {
                return ResourceManager.GetString("VersionCheck_fr-FR", resourceCulture);
            }
        }

        public static string VersionCheck_hu_HU {
            get {
                return ResourceManager.GetString("VersionCheck_hu-HU", resourceCulture);
            }
        }

        public static string VersionCheck_it_IT {
            get {
                return ResourceManager.GetString("VersionCheck_it-IT", resourceCulture);
            }
        }

        public static string VersionCheck_ja_JP {
            get {
                return ResourceManager.GetString("VersionCheck_ja-JP", resourceCulture);
            }
        }

        public static string VersionCheck_ko_KR {
            get {
                return ResourceManager.GetString("VersionCheck_ko-KR", resourceCulture);
            }
        }

        public static string VersionCheck_nb_NO {
            get {
                return ResourceManager.GetString("VersionCheck_nb-NO", resourceCulture);
            }
        }

        public static string VersionCheck_nl_NL {
            get {
                return ResourceManager.GetString("VersionCheck_nl-NL", resourceCulture);
            }
        }

        public static string VersionCheck_pl_PL {
            get {
                return ResourceManager.GetString("VersionCheck_pl-PL", resourceCulture);
            }
        }

        public static string VersionCheck_pt_BR {
            get {
                return ResourceManager.GetString("VersionCheck_pt-BR", resourceCulture);
            }
        }

        public static string VersionCheck_ru_RU {
            get {
                return ResourceManager.GetString("VersionCheck_ru-RU", resourceCulture);
            }
        }

        public static string VersionCheck_sv_SE {
            get {
                return ResourceManager.GetString("VersionCheck_sv-SE", resourceCulture);
            }
        }

        public static string VersionCheck_th_TH {
            get {
                return ResourceManager.GetString("VersionCheck_th-TH", resourceCulture);
            }
        }

        public static string VersionCheck_tr_TR {
            get {
                return ResourceManager.GetString("VersionCheck_tr-TR", resourceCulture);
            }
        }

        public static string VersionCheck_zh_CN {
            get {
                return ResourceManager.GetString("VersionCheck_zh-CN", resourceCulture);
            }
        }

        public static string VersionCheck_zh_TW {
            get {
                return ResourceManager.GetString("VersionCheck_zh-TW", resourceCulture);
            }
        }
    }
}
