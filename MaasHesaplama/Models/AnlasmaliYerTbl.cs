/*
 * A plain record for one listed place: an int ID and number, plus the free-form strings IsYeriAdi,
 * IsYeriWeb, IsYeriIletisim and Aciklama.
 */
namespace MaasHesaplama.Models
{
	public class AnlasmaliYerTbl
    {
        public int ID { get; set; }
        public int AnlasmaliYerNo { get; set; }
        public string IsYeriAdi { get; set; }
        public string IsYeriWeb { get; set; }
        public string IsYeriIletisim { get; set; }
        public string Aciklama { get; set; }
    }
}
