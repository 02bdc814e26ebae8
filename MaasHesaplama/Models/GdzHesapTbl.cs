/*
 * Holds a flat set of decimal inputs and results for a calculation as public auto-properties with
 * no logic, so any field left unset reads 0m. Most names match AdmHesapTbl, but the two classes
 * share no base type or interface, so code that handles both must address each one separately.
 */
namespace MaasHesaplama.Models
{
	public class GdzHesapTbl
    {
        public decimal Yevmiye { get; set; }
        public decimal CalismaGun { get; set; }
        public decimal RaporGun { get; set; }
        public decimal RaporGunOdenmeyen { get; set; }
        public decimal YillikIzinGun { get; set; }
        public decimal VergiMatrahi { get; set; }
        /// <summary>
        /// This class has no BakTazGun, IsGuc123, Pazar, KasaTazGun or FMesaiF1 to FMesaiF3, so
        /// code that reads those members from AdmHesapTbl will not compile against this type.
        /// </summary>
        public decimal IsGucGun { get; set; }
        public decimal Vardiyali2 { get; set; }
        public decimal Vardiyali3 { get; set; }
        public decimal SeyGorGun { get; set; }
        public decimal HizmetTsvk { get; set; }
        public decimal IkramiyeGun { get; set; }
        public decimal PerfPrimi { get; set; }
        public decimal YolParasi { get; set; }
        public decimal NormalCls { get; set; }
        public decimal BakimTazmt { get; set; }
        public decimal Vardiya { get; set; }
        public decimal SosyalYrd { get; set; }
        public decimal FazlaMesai { get; set; }
        public decimal KasaTazmt { get; set; }
        public decimal SeyyarGorev { get; set; }
        public decimal HizmetTesvk { get; set; }
        public decimal Ikramiye { get; set; }
        public decimal IsGuclugu { get; set; }
        public decimal OzelKesinti { get; set; }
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
        public decimal CtsPazar { get; set; }
        public decimal GFazlaMesai { get; set; }
        /// <summary>
        /// AracKullanimGun through KisaDonusSonuc exist only in this class. Each is an independent
        /// decimal, so nothing keeps related fields such as KisaDonusAdet and KisaDonusSonuc
        /// consistent.
        /// </summary>
        public decimal AracKullanimGun { get; set; }
        public decimal BolgeTazminati123 { get; set; }
        public decimal SorumlukTazGun { get; set; }
        public decimal BolgeTazminati { get; set; }
        public decimal AracKullanimTazminati { get; set; }
        public decimal SorumlulukTazminati { get; set; }
        public decimal KisaDonusAdet { get; set; }
        public decimal KisaDonusSonuc { get; set; }
        public decimal YemekSayisi { get; set; }

    }
}
