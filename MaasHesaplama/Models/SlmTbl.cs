/*
 * Carries a flat set of decimal values with no logic of its own. No property is derived from
 * another, so the link between inputs such as Yevmiye or KidemYili and results such as BrutToplam
 * or Net holds only if the code setting them keeps it.
 */
namespace MaasHesaplama.Models
{
    public class SlmTbl
    {

        public decimal Yevmiye { get; set; }

        public decimal CalismaGun { get; set; }

        public decimal SosyalYrd { get; set; }

        public decimal YipranmaPr { get; set; }

        public decimal IsGucluluguGun { get; set; }

        public decimal VergiMatrahi { get; set; }

        public decimal HaftaSonuGun { get; set; }

        public decimal FazlaMesai { get; set; }

        public decimal Net { get; set; }

        public decimal BrutToplam { get; set; }

        public decimal KidemYili { get; set; }

        public decimal NormalCalisma { get; set; }

        public decimal SosyalYardimlar { get; set; }

        public decimal SskSahis { get; set; }

        public decimal IssizlikSahis { get; set; }

        public decimal DamgaVergisi { get; set; }

        public decimal GelirVergisi { get; set; }

        public decimal GelirVergisiMatrahi { get; set; }

        public decimal Yipranma { get; set; }

        /// <summary>
        /// FazlaMesaiSonuc and HaftasonuSonuc sit beside FazlaMesai and HaftaSonuGun, and every
        /// unset property reads as 0.
        /// </summary>
        public decimal FazlaMesaiSonuc { get; set; }

        public decimal HaftasonuSonuc { get; set; }
    }
}
