namespace Urbans.Models
{
    using System;
    
    public partial class Mst_LoginDetails
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// Nullable, so a row can hold no value here; compare explicitly rather than casting.
        /// </summary>
        public Nullable<bool> IsProvider { get; set; }
    }
}
