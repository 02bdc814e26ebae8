/*
 * Defines the app menu as a fixed list of 13 entries, each flagged for the admin side, the user
 * side or both. Visibility is chosen per entry from the Yetkili value of Methods.girisYapanKisi.
 * All 13 entries are admin-visible, and entries 3, 6, 7, 11 and 12 are hidden from non-authorised
 * users, which leaves eight.
 */
using System.Collections.Generic;

namespace MaasHesaplama.Models
{
	public class MenuTbl
    {
        public int Sira { get; set; }
        public string MenuAdi { get; set; }
        public bool AdminTarafi { get; set; }
        public bool KullaniciTarafi { get; set; }
        /// <summary>
        /// Recomputed on every read rather than cached, so changing Methods.girisYapanKisi changes
        /// the result without rebuilding the list. For example, entry 3 gives true for a Yetkili
        /// person and false otherwise.
        /// </summary>
        public bool MenuGoster { get { return Methods.girisYapanKisi.Yetkili == true ? AdminTarafi : KullaniciTarafi; } }

        /// <summary>
        /// Builds a new list on each call, so a caller that edits the result does not affect later
        /// calls. Sira runs 1 to 13 in list order.
        /// </summary>
        public static List<MenuTbl> Liste()
        {
            List<MenuTbl> liste = new List<MenuTbl>()
            {
                new MenuTbl{ Sira=1, MenuAdi="Maaş Hesaplama", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=2, MenuAdi="Puantaj", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=3, MenuAdi="Yapılan Anketler", AdminTarafi=true, KullaniciTarafi=false},
                new MenuTbl{ Sira=4, MenuAdi="Bildirimler", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=5, MenuAdi="Hakkımızda", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=6, MenuAdi="Ayarlar", AdminTarafi=true, KullaniciTarafi=false},
                new MenuTbl{ Sira=7, MenuAdi="Anket Hazırla", AdminTarafi=true, KullaniciTarafi=false},
                new MenuTbl{ Sira=8, MenuAdi="Anlaşmalı Yerler", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=9, MenuAdi="Anket", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=10, MenuAdi="Görüş ve Öneri", AdminTarafi=true, KullaniciTarafi=true},
                new MenuTbl{ Sira=11, MenuAdi="Anlaşmalı Yer Ekle", AdminTarafi=true, KullaniciTarafi=false},
                new MenuTbl{ Sira=12, MenuAdi="Kişi Listesi", AdminTarafi=true, KullaniciTarafi=false},
                new MenuTbl{ Sira=13, MenuAdi="Hesabı Sil", AdminTarafi=true, KullaniciTarafi=true},

            };

            return liste;
        }
    }
}
