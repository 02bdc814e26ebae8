/*
 * Holds one dated record with a nullable Mesai, a CalistigiYer, a HaftaSonu flag, a KullaniciID
 * and two nullable TimeSpan values.
 */
using SQLite;
using System;

namespace MaasHesaplama.Models
{
    public class PuantajTbl
    {
        public int ID { get; set; }
        public DateTime Tarih { get; set; }
        public decimal? Mesai { get; set; }
        public string CalistigiYer { get; set; }
        public bool HaftaSonu { get; set; }
        public int KullaniciID { get; set; }
        public TimeSpan? GidisSaati { get; set; }
        public TimeSpan? DonusSaati { get; set; }
    }
}
