/*
 * The one model here stored by sqlite-net. Admin and KurumAdi are computed on every read from
 * Yetkili and KurumNo.
 */
using System;
using SQLite;

namespace MaasHesaplama.Models
{
	public class KisiTbl
    {
        /// <summary>
        /// [PrimaryKey] has no AutoIncrement, so the caller must set ID. Two inserts with the same
        /// ID, including the default 0, hit a SQLite constraint error.
        /// </summary>
        [PrimaryKey]
        public int ID { get; set; }
        public string AdSoyad { get; set; }
        public string Telefon { get; set; }
        public DateTime DogumTarihi { get; set; }
        public string Email { get; set; }
        public string Admin { get { return (!Yetkili) ? "" : "Admin"; } }
        public int KurumNo { get; set; }
        public bool Yetkili { get; set; }
        /// <summary>
        /// Maps KurumNo 1 to 5 to fixed labels, and any other value gives an empty string rather
        /// than an error; for example, 4 gives "Gdz" and 6 gives "".
        /// </summary>
        public string KurumAdi
        {
            get
            {
                switch (KurumNo)
                {
                    case 1:
                        return "Evralix";
                    case 2:
                        return "Adm-Ö";
                    case 3:
                        return "Adm-S";
                    case 4:
                        return "Gdz";
                    case 5:
                        return "Slm";
                    default:
                        return "";
                }
            }
        }
        public string KayitKodu { get; set; }
        public string GorusOneri { get; set; }
    }
}
