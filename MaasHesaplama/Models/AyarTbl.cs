/*
 * Holds one settings row of decimal values grouped by name prefix. The prefixes evralix, admo,
 * adms, gdz and slm echo the labels KisiTbl.KurumAdi returns for KurumNo 1 to 5. Every member is a
 * plain auto-property, so a value that is not loaded reads 0m, and nothing checks ranges or signs.
 */
namespace MaasHesaplama.Models
{
	public class AyarTbl
    {
        public int ID { get; set; }
        /// <summary>
        /// The evralix values are not shared with any other prefix group, so changing one of them
        /// affects only that group.
        /// </summary>
        public decimal evralixYmk { get; set; }
        public decimal evralixAvs1 { get; set; }
        public decimal evralixAvs2 { get; set; }
        public decimal evralixKsv { get; set; }
        public decimal evralixSsy { get; set; }
        public decimal evralixArzt { get; set; }
        public decimal evralixArzty { get; set; }
        public decimal evralixYmkmtt { get; set; }
        public decimal evralixYmkvtt { get; set; }
        public decimal evralixVrgmftg { get; set; }
        public decimal evralixVrgmft { get; set; }
        public decimal evralixHzt { get; set; }

        public decimal admoSosyalyardim { get; set; }
        public decimal admoSeyyarGorev { get; set; }
        public decimal admoMftg { get; set; }
        public decimal admoVrgmft { get; set; }

        /// <summary>
        /// The adms group repeats the four admo names and adds more, so the two groups must be
        /// edited separately even where their values match.
        /// </summary>
        public decimal admsSosyalyardim { get; set; }
        public decimal admsSeyyarGorev { get; set; }
        public decimal admsMftg { get; set; }
        public decimal admsVrgmft { get; set; }
        public decimal admsBktz { get; set; }
        public decimal admsVrd2 { get; set; }
        public decimal admsVrd3 { get; set; }
        public decimal admsMsiorn { get; set; }
        public decimal admsIsg1 { get; set; }
        public decimal admsIsg2 { get; set; }
        public decimal admsIsg3 { get; set; }

        public decimal slmIsg { get; set; }
        public decimal slmSyrdm { get; set; }
        public decimal slmYpr { get; set; }

        public decimal gdzBolgeTazminati1 { get; set; }
        public decimal gdzBolgeTazminati2 { get; set; }
        public decimal gdzBolgeTazminati3 { get; set; }
        public decimal gdzIsGuclugu { get; set; }
        public decimal gdzVardiya2 { get; set; }
        public decimal gdzVardiya3 { get; set; }
        public decimal gdzAracKullanim { get; set; }
        public decimal gdzSorumlulukTazminati { get; set; }
        public decimal gdzSosyalyardim { get; set; }
        public decimal gdzSeyyarGorev { get; set; }
        public decimal gdzMftg { get; set; }
        public decimal gdzMsiorn { get; set; }

        /// <summary>
        /// Twelve values, one per month from ocak (January) to aralik (December). They are separate
        /// properties, not an array, so code that reads them by month number needs its own mapping.
        /// </summary>
        public decimal ocak { get; set; }
        public decimal subat { get; set; }
        public decimal mart { get; set; }
        public decimal nisan { get; set; }
        public decimal mayis { get; set; }
        public decimal haziran { get; set; }
        public decimal temmuz { get; set; }
        public decimal agustos { get; set; }
        public decimal eylul { get; set; }
        public decimal ekim { get; set; }
        public decimal kasim { get; set; }
        public decimal aralik { get; set; }

        public decimal damgamuafiyet { get; set; }
        /// <summary>
        /// Vrgmft1 to Vrgmft4 have no group prefix, unlike admoVrgmft, admsVrgmft and
        /// evralixVrgmft.
        /// </summary>
        public decimal Vrgmft1 { get; set; }
        public decimal Vrgmft2 { get; set; }
        public decimal Vrgmft3 { get; set; }
        public decimal Vrgmft4 { get; set; }

        public decimal SlmKidem { get; set; }
        public decimal YemekUcreti { get; set; }
    }
}
