/*
 * Booking record with an integer ID, exposed by the context as the Bookings set. Every other field
 * is a string.
 */
using System.Web;

namespace Urbans.Models
{
    public class Booking
    {
        public int ID { get; set; }
        public string service { get; set; }
        public string ProviderID { get; set; }
        public string date { get; set; }
        public string time { get; set; }
        public string mode { get; set; }
        public string total { get; set; }
        public string Status { get; set; }



    }
}
