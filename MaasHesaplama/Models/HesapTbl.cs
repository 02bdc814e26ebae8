/*
 * Holds a calculation's values as flat public properties: decimal inputs, amounts and totals, plus
 * one bool. There are no methods or computed members, so every unset decimal reads 0m and
 * AraziVardiya reads false.
 */
namespace MaasHesaplama.Models
{
	public class HesapTbl
    {
        public decimal Yevmiye { get; set; }
        public decimal CalismaGun { get; set; }
        public decimal RaporGun { get; set; }
        public decimal VergiMatrahi { get; set; }
        public decimal YemekSayisi { get; set; }
        public decimal Vardiya23 { get; set; }
        public decimal AgirVasita12 { get; set; }
        public decimal CtsPazar { get; set; }
        /// <summary>
        /// Several names come in pairs with and without a trailing G: FazlaMesaiG/FazlaMesai,
        /// HizmetYiliG/HizmetYili and HizmetTsvkG/HizmetTsvk. Each is its own property, and nothing
        /// here keeps a pair in step.
        /// </summary>
        public decimal FazlaMesaiG { get; set; }
        public decimal Fm3SaatUstu { get; set; }
        public decimal FmVardiyali { get; set; }
        public decimal FmBayram { get; set; }
        public decimal IsGucOrani { get; set; }
        public decimal HizmetYiliG { get; set; }
        /// <summary>
        /// AraziTazmt, AraziTzmYat and AraziTzmt are three independent fields despite their similar
        /// names; assigning one does not update the others.
        /// </summary>
        public decimal AraziTazmt { get; set; }
        public decimal AraziTzmYat { get; set; }
        public decimal HizmetTsvkG { get; set; }
        public decimal YolParasi { get; set; }
        public decimal NormalCls { get; set; }
        public decimal Yemek { get; set; }
        public decimal KasaVerm { get; set; }
        public decimal SosyalYrd { get; set; }
        public decimal Vardiya { get; set; }
        public decimal AgirVasita { get; set; }
        public decimal FazlaMesai { get; set; }
        public decimal IsGuclugu { get; set; }
        public decimal AraziTzmt { get; set; }
        public decimal HizmetYili { get; set; }
        public decimal HizmetTsvk { get; set; }
        public decimal Ikramiye { get; set; }
        public decimal SskSahis { get; set; }
        public decimal IssizlikSahis { get; set; }
        public decimal SskIsveren { get; set; }
        public decimal IssizlikIsvrn { get; set; }
        public decimal GelirVergisi { get; set; }
        public decimal GelVrgMat { get; set; }
        public decimal SendikaAidt { get; set; }
        public decimal DamgaVergi { get; set; }
        public decimal BrutToplam { get; set; }
        public decimal KesintiTopl { get; set; }
        public decimal NetEleGecen { get; set; }
        public decimal YillikIzin { get; set; }
        public bool AraziVardiya { get; set; }
        /// <summary>
        /// YolParasiNet is a separate stored field, not derived from YolParasi.
        /// </summary>
        public decimal YolParasiNet { get; set; }
    }
}
