/*
 * Booking form data held entirely as strings, including provider id and total. It has no
 * identifier, unlike Booking.
 */
using System.Web;

namespace Urbans.Models
{
    public class Book
    {

        public string Service { get; set; }
        public string ProviderID { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public string mode { get; set; }

        public string Total { get; set; }
        public string Status { get; set; }
       

    }
}
