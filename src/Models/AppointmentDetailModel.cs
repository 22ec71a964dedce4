/*
 * View-side copy of an appointment slot. It has the same fields as the mapped AppointmentDetail,
 * plus ProviderName for display.
 */
using System;
using System.Web;

namespace Urbans.Models
{
    public class AppointmentDetailModel
    {
        public int Id { get; set; }
        public Nullable<int> ProviderId { get; set; }
        public string ProviderName { get; set; }
        public Nullable<int> CityId { get; set; }
        public Nullable<int> StateId { get; set; }
        public string AppDate { get; set; }
        public string AppTime { get; set; }
        public Nullable<int> Price { get; set; }

    }
}
