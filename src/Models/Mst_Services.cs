/*
 * Database-mapped service offering, partial for extension. It links by id to a category and a
 * provider, carries a nullable decimal price and stores its image as a string.
 */
namespace Urbans.Models
{
    using System;
    
    public partial class Mst_Services
    {
        public int Id { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public string Services { get; set; }
        public Nullable<decimal> Price { get; set; }
        public Nullable<int> ProviderID { get; set; }
        public string Description { get; set; }
        public Nullable<bool> Active { get; set; }
        public string Image { get; set; }
    }
}
