/*
 * A survey question with its order, its text and an option list. Secenekler has no initialiser and
 * stays null until assigned, unlike AnketTbl.AnketSorulari.
 */
using System;
using System.Collections.Generic;

namespace MaasHesaplama.Models
{
	public class AnketSoruTbl
    {
        public int ID { get; set; }
        public int AnketID { get; set; }
        public Nullable<bool> SecenekliSoru { get; set; }
        public Nullable<int> CevapSayisi { get; set; }
        public string Soru { get; set; }
        public int SoruSirasi { get; set; }
        public List<AnketSoruSecenekTbl> Secenekler { get; set; }
    }
}
