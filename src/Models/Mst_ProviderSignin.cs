namespace Urbans.Models
{
    using System;
    
    public partial class Mst_ProviderSignin
    {
        public int Id { get; set; }
        public string PName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
    }
}
