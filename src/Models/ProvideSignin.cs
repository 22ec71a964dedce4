using System;
using System.Web;

namespace Urbans.Models
{
    /// <summary>
    /// Bound from the provider signup form, whose name field is PName.
    /// </summary>
    public class ProvideSignin
    {
        public string PName { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string Phone { get; set; }
    }
}
