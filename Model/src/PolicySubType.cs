/*
 * Maps an int subtype id to its name, with no behaviour.
 */
namespace Model
{
    public class PolicySubType
    {
        public int PolicySubTypeId { get; set; }
        public string PolicySubTypeName { get; set; }
    }
}
