/*
 * One answer row: IDs linking it to a question, a user and a survey, a free-text answer, a chosen
 * option ID, and name and question strings.
 */
namespace MaasHesaplama.Models
{
	public class AnketKullaniciCevapTbl
    {
        public int ID { get; set; }
        public int SoruID { get; set; }
        public string KullaniciCevap { get; set; }
        public int SecilenSecenekID { get; set; }
        public int KullaniciID { get; set; }
        public int AnketID { get; set; }
        public string AdSoyad { get; set; }
        public string Soru { get; set; }
    }
}
