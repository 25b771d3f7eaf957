/*
 * A plain record pairing a numeric company id with its name.
 */
namespace Model
{
    public class Company
    {
        public long CompanyID { get; set; }
        public string CompanyName { get; set; }
    }
}
