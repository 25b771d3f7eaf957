/*
 * Holds a grade number, a grade code and a client company id; both numbers are decimals.
 */
namespace Model
{
    public class GradeMaster
    {
        public decimal GradeNo { get; set; }
        public string GradeCode { get; set; }
        public decimal ClientCompId { get; set; }
    }
}
