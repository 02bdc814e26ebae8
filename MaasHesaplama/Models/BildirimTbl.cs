/*
 * A notification record with an int ID and a separate string BildirimID, plus a title, a body, a
 * URL and the time it was added.
 */
using System;

namespace MaasHesaplama.Models
{
	public class BildirimTbl
    {
        public int ID { get; set; }
        public string Baslik { get; set; }
        public string Icerik { get; set; }
        public string Url { get; set; }
        public string BildirimID { get; set; }
        public DateTime EklenmeTarihi { get; set; }
    }
}
