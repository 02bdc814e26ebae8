/*
 * Flattens a survey, one question, one option and a user's answer into a single row of plain
 * fields.
 */
using System;

namespace MaasHesaplama.Models
{
	public class AnketSoruCevap
    {
        public int ID { get; set; }
        public int AnketKurumID { get; set; }
        public int AnketSureDakika { get; set; }
        public DateTime AnketEklenmeTarihi { get; set; }
        public int SoruID { get; set; }
        public bool SecenekliSoru { get; set; }
        public Nullable<int> CevapSayisi { get; set; }
        public string Soru { get; set; }
        public int SecenekID { get; set; }
        public int SecenekSira { get; set; }
        public string Secenek { get; set; }
        public string KullaniciCevap { get; set; }
        public int SecilenSecenekID { get; set; }
        public int SoruSirasi { get; set; }
        public int CevaplayanKullaniciID { get; set; }
        /// <summary>
        /// CevapGoster and SecenekGoster are always opposites derived from SecenekliSoru, and
        /// neither has a setter, so SecenekliSoru is the only way to change them.
        /// </summary>
        public bool CevapGoster { get { return !SecenekliSoru; } }
        public bool SecenekGoster { get { return SecenekliSoru; } }
    }
}
