using System;
using System.Web;

namespace Urbans.Models
{
    /// <summary>
    /// Bound from the login form's posted Email and Password fields.
    /// </summary>
    public class LoginDetailsModel
    {
        public string Email { get; set; }
        public string Password { get; set; }
    }
}
