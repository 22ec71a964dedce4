/*
 * Database-mapped service category, where Active is a nullable flag.
 */
namespace Urbans.Models
{
    using System;
    
    public partial class Mst_Category
    {
        public int Id { get; set; }
        public string Categories { get; set; }
        public Nullable<bool> Active { get; set; }
    }
}
