/*
 * Holds a contact record as plain settable properties: a numeric id, an email and a name.
 */
namespace Model
{   
    public class CCPerson
    {
           public long ContactPerId { get; set; }
           public string ContactEmail { get; set; }
           public string ContactPerName { get; set; }
    }
}
