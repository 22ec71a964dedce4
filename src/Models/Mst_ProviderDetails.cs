/*
 * Provider id and display name, exposed by the context as a set.
 */
using System.Web;

namespace Urbans.Models
{
    public class Mst_ProviderDetails
    {
        public int ID { get; set; }
        public string ProviderName { get; set; }


    }
}
