/*
 * Display form of a service. It carries Provider as a string instead of the numeric ProviderID and
 * has no Image field.
 */
using System;
using System.Web;

namespace Urbans.Models
{
    public class ServicesModel
    {
        public int Id { get; set; }
        public Nullable<int> CategoryID { get; set; }
        public string Services { get; set; }
        public Nullable<decimal> Price { get; set; }
        public string Provider { get; set; }
        public string Description { get; set; }
        public Nullable<bool> Active { get; set; }


    }
}
