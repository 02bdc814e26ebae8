/*
 * A survey header with its question list. AnketSorulari starts as an empty list, so questions can
 * be added or iterated without a null check.
 */
using System;
using System.Collections.Generic;

namespace MaasHesaplama.Models
{
	public class AnketTbl
    {
        public int ID { get; set; }
        public Nullable<int> AnketKurumID { get; set; }
        public string Baslik { get; set; }
        public Nullable<int> AnketSureDakika { get; set; }
        public DateTime AnketEklenmeTarihi { get; set; }
        public List<AnketSoruTbl> AnketSorulari { get; set; } = new List<AnketSoruTbl>();
        public string KurumAdi { get; set; }
    }
}
