namespace TorneVik.RESX {
    /// <summary>
    ///   Třída prostředku silného typu pro hledání lokalizovaných řetězců atd.
    /// </summary>
    // Tato třída byla automaticky vygenerována třídou StronglyTypedResourceBuilder.
    // pomocí nástroje, jako je ResGen nebo Visual Studio.
    // Pro přidání nebo odebrání člena upravte soubor .ResX a pak tento soubor pospojujte
    // pomocí volby /str pro ResGen, nebo znovu vytvořte projekt VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources() {
        }
        
        /// <summary>
        ///   Vrací instanci ResourceManager uloženou v mezipaměti – používanou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TorneVik.RESX.AppResources", typeof(AppResources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   vyhledávání prostředků pomocí této třídy prostředku silného typu.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string exportLang {
            get {
                return ResourceManager.GetString("exportLang", resourceCulture);
            }
        }
        
        public static string txtAllowLocation {
            get {
                return ResourceManager.GetString("txtAllowLocation", resourceCulture);
            }
        }
        
        public static string txtAllowLocationNo {
            get {
                return ResourceManager.GetString("txtAllowLocationNo", resourceCulture);
            }
        }
        
        public static string txtAllowLocationYes {
            get {
                return ResourceManager.GetString("txtAllowLocationYes", resourceCulture);
            }
        }
        
        public static string txtAppName {
            get {
                return ResourceManager.GetString("txtAppName", resourceCulture);
            }
        }
        
        public static string txtAppNameUpper {
            get {
                return ResourceManager.GetString("txtAppNameUpper", resourceCulture);
            }
        }
        
        public static string txtDistanceKm {
            get {
                return ResourceManager.GetString("txtDistanceKm", resourceCulture);
            }
        }
        
        public static string txtJazykApp {
            get {
                return ResourceManager.GetString("txtJazykApp", resourceCulture);
            }
        }
        
        public static string txtLoadingDataLbl {
            get {
                return ResourceManager.GetString("txtLoadingDataLbl", resourceCulture);
            }
        }
        
        public static string txtLoadingErrLbl {
            get {
                return ResourceManager.GetString("txtLoadingErrLbl", resourceCulture);
            }
        }
        
        public static string txtLoadingLbl {
            get {
                return ResourceManager.GetString("txtLoadingLbl", resourceCulture);
            }
        }
        
        public static string txtLocPageAppBarIcon1Add {
            get {
                return ResourceManager.GetString("txtLocPageAppBarIcon1Add", resourceCulture);
            }
        }
        
        public static string txtLocPageAppBarIcon1Remove {
            get {
                return ResourceManager.GetString("txtLocPageAppBarIcon1Remove", resourceCulture);
            }
        }
        
        public static string txtLocPageAppBarIcon2 {
            get {
                return ResourceManager.GetString("txtLocPageAppBarIcon2", resourceCulture);
            }
        }
        
        public static string txtLocPageAppBarIcon3 {
            get {
                return ResourceManager.GetString("txtLocPageAppBarIcon3", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1AddressLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1AddressLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1FaxLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1FaxLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1GPSLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1GPSLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1Header {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1Header", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1InfoLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1InfoLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1MailLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1MailLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1PhoneLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1PhoneLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem1WebLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem1WebLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2Header {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2Header", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2KameraLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2KameraLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2MapaLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2MapaLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2NedLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2NedLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2NightSkiLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2NightSkiLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2PiaLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2PiaLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2PonLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2PonLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2PrevadzkaLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2PrevadzkaLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2PrevadzkaVlekyLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2PrevadzkaVlekyLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2PrevadzkaZjazdovkyLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2PrevadzkaZjazdovkyLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SnehLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SnehLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SnehLbl2 {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SnehLbl2", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SnehLbl3 {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SnehLbl3", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SnehLbl4 {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SnehLbl4", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SobLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SobLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2StrLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2StrLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2StvLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2StvLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2SummerLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2SummerLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2TempLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2TempLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem2UtoLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem2UtoLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3CrosscountryLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3CrosscountryLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3ExceedLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3ExceedLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3Header {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3Header", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3KilometerLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3KilometerLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3LenghtLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3LenghtLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3MeterLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3MeterLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3NightskiLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3NightskiLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem3SnowmakingLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem3SnowmakingLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem4CapacityLbl {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem4CapacityLbl", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem4CapacityLbl2 {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem4CapacityLbl2", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem4Header {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem4Header", resourceCulture);
            }
        }
        
        public static string txtLocPagePivotItem5Header {
            get {
                return ResourceManager.GetString("txtLocPagePivotItem5Header", resourceCulture);
            }
        }
        
        public static string txtLocPageTileLbl {
            get {
                return ResourceManager.GetString("txtLocPageTileLbl", resourceCulture);
            }
        }
        
        public static string txtLocsPageAppBarIcon1 {
            get {
                return ResourceManager.GetString("txtLocsPageAppBarIcon1", resourceCulture);
            }
        }
        
        public static string txtLocsPagePivotItem1Header {
            get {
                return ResourceManager.GetString("txtLocsPagePivotItem1Header", resourceCulture);
            }
        }
        
        public static string txtLocsPagePivotItem2Header {
            get {
                return ResourceManager.GetString("txtLocsPagePivotItem2Header", resourceCulture);
            }
        }
        
        public static string txtLocsPagePivotItem3Header {
            get {
                return ResourceManager.GetString("txtLocsPagePivotItem3Header", resourceCulture);
            }
        }
        
        public static string txtLocsPagePivotItem4Header {
            get {
                return ResourceManager.GetString("txtLocsPagePivotItem4Header", resourceCulture);
            }
        }
        
        public static string txtLocsTitle {
            get {
                return ResourceManager.GetString("txtLocsTitle", resourceCulture);
            }
        }
        
        public static string txtMainPageAppBarIcon1 {
            get {
                return ResourceManager.GetString("txtMainPageAppBarIcon1", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Header {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Header", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Menu1 {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Menu1", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Menu2 {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Menu2", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Menu3 {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Menu3", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Menu4 {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Menu4", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem1Note {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem1Note", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem2Header {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem2Header", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem3Header {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem3Header", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem4Header {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem4Header", resourceCulture);
            }
        }
        
        public static string txtMainPagePanoramaItem5Header {
            get {
                return ResourceManager.GetString("txtMainPagePanoramaItem5Header", resourceCulture);
            }
        }
        
        public static string txtMessageNetwork {
            get {
                return ResourceManager.GetString("txtMessageNetwork", resourceCulture);
            }
        }
        
        public static string txtMessagePosition {
            get {
                return ResourceManager.GetString("txtMessagePosition", resourceCulture);
            }
        }
        
        public static string txtMessagePositionMissing {
            get {
                return ResourceManager.GetString("txtMessagePositionMissing", resourceCulture);
            }
        }
        
        public static string txtMojaPoloha {
            get {
                return ResourceManager.GetString("txtMojaPoloha", resourceCulture);
            }
        }
        
        public static string txtNastaveniaLbl {
            get {
                return ResourceManager.GetString("txtNastaveniaLbl", resourceCulture);
            }
        }
        
        public static string txtNastaveniaPageAppBarIcon1 {
            get {
                return ResourceManager.GetString("txtNastaveniaPageAppBarIcon1", resourceCulture);
            }
        }
        
        public static string txtNastaveniaPageAppBarIcon2 {
            get {
                return ResourceManager.GetString("txtNastaveniaPageAppBarIcon2", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiLbl {
            get {
                return ResourceManager.GetString("txtOAplikaciiLbl", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPageAppBarIcon1 {
            get {
                return ResourceManager.GetString("txtOAplikaciiPageAppBarIcon1", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPageAppBarIcon2 {
            get {
                return ResourceManager.GetString("txtOAplikaciiPageAppBarIcon2", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPagePrivacy {
            get {
                return ResourceManager.GetString("txtOAplikaciiPagePrivacy", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPageTextBlock1 {
            get {
                return ResourceManager.GetString("txtOAplikaciiPageTextBlock1", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPageTextBlock2 {
            get {
                return ResourceManager.GetString("txtOAplikaciiPageTextBlock2", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiPageTextBlock3 {
            get {
                return ResourceManager.GetString("txtOAplikaciiPageTextBlock3", resourceCulture);
            }
        }
        
        public static string txtOAplikaciiSubjectLbl {
            get {
                return ResourceManager.GetString("txtOAplikaciiSubjectLbl", resourceCulture);
            }
        }
        
        public static string txtSealevel {
            get {
                return ResourceManager.GetString("txtSealevel", resourceCulture);
            }
        }
        
        public static string txtTab1 {
            get {
                return ResourceManager.GetString("txtTab1", resourceCulture);
            }
        }
        
        public static string txtTab2 {
            get {
                return ResourceManager.GetString("txtTab2", resourceCulture);
            }
        }
        
        public static string txtTab3 {
            get {
                return ResourceManager.GetString("txtTab3", resourceCulture);
            }
        }
        
        public static string txtTab4 {
            get {
                return ResourceManager.GetString("txtTab4", resourceCulture);
            }
        }
        
        public static string txtTab5 {
            get {
                return ResourceManager.GetString("txtTab5", resourceCulture);
            }
        }
        
        public static string txtUpdate120 {
            get {
                return ResourceManager.GetString("txtUpdate120", resourceCulture);
            }
        }
        
        public static string txtUpdate1440 {
            get {
                return ResourceManager.GetString("txtUpdate1440", resourceCulture);
            }
        }
        
        public static string txtUpdate240 {
            get {
                return ResourceManager.GetString("txtUpdate240", resourceCulture);
            }
        }
        
        public static string txtUpdate480 {
            get {
                return ResourceManager.GetString("txtUpdate480", resourceCulture);
            }
        }
        
        public static string txtUpdateApp {
            get {
                return ResourceManager.GetString("txtUpdateApp", resourceCulture);
            }
        }
        
        public static string txtUpdateNever {
            get {
                return ResourceManager.GetString("txtUpdateNever", resourceCulture);
            }
        }
        
        public static string txtWeatherForecast {
            get {
                return ResourceManager.GetString("txtWeatherForecast", resourceCulture);
            }
        }
        
        public static string xActualInfo {
            get {
                return ResourceManager.GetString("xActualInfo", resourceCulture);
            }
        }
        
        public static string xAttractions {
            get {
                return ResourceManager.GetString("xAttractions", resourceCulture);
            }
        }
        
        public static string xAttractions2 {
            get {
                return ResourceManager.GetString("xAttractions2", resourceCulture);
            }
        }
        
        public static string xBikeparks {
            get {
                return ResourceManager.GetString("xBikeparks", resourceCulture);
            }
        }
        
        public static string xBikeparks2 {
            get {
                return ResourceManager.GetString("xBikeparks2", resourceCulture);
            }
        }
        
        public static string xConditions {
            get {
                return ResourceManager.GetString("xConditions", resourceCulture);
            }
        }
        
        public static string xContact {
            get {
                return ResourceManager.GetString("xContact", resourceCulture);
            }
        }
        
        public static string xCrosscountry {
            get {
                return ResourceManager.GetString("xCrosscountry", resourceCulture);
            }
        }
        
        public static string xFavorites {
            get {
                return ResourceManager.GetString("xFavorites", resourceCulture);
            }
        }
        
        public static string xInfo {
            get {
                return ResourceManager.GetString("xInfo", resourceCulture);
            }
        }
        
        public static string xLangQ {
            get {
                return ResourceManager.GetString("xLangQ", resourceCulture);
            }
        }
        
        public static string xNotAvailable {
            get {
                return ResourceManager.GetString("xNotAvailable", resourceCulture);
            }
        }
        
        public static string xNotAvailable2 {
            get {
                return ResourceManager.GetString("xNotAvailable2", resourceCulture);
            }
        }
        
        public static string xOf {
            get {
                return ResourceManager.GetString("xOf", resourceCulture);
            }
        }
        
        public static string xPools {
            get {
                return ResourceManager.GetString("xPools", resourceCulture);
            }
        }
        
        public static string xSearch {
            get {
                return ResourceManager.GetString("xSearch", resourceCulture);
            }
        }
        
        public static string xTobogans {
            get {
                return ResourceManager.GetString("xTobogans", resourceCulture);
            }
        }
        
        public static string xToday {
            get {
                return ResourceManager.GetString("xToday", resourceCulture);
            }
        }
        
        public static string xYesterday {
            get {
                return ResourceManager.GetString("xYesterday", resourceCulture);
            }
        }
    }
}
