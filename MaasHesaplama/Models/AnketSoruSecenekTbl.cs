/*
 * One option of a survey question, tied to both the question and the survey, with its order, its
 * text and a decimal IsaretlenmeYuzdesi.
 */
namespace MaasHesaplama.Models
{
	public class AnketSoruSecenekTbl
    {
        public int ID { get; set; }
        public int AnketSoruID { get; set; }
        public int AnketID { get; set; }
        public int SecenekSira { get; set; }
        public string Secenek { get; set; }
        public decimal IsaretlenmeYuzdesi { get; set; }
    }
}
