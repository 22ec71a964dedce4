/*
 * AutoMapper profile mapping UserSignin onto Mst_UserSignin by matching member names.
 */
using AutoMapper;
using System.Web;
using Urbans.Models;

namespace Urbans.Resources
{
    public class AutoMapper : Profile
    {
        public AutoMapper()
        {
            CreateMap<UserSignin, Mst_UserSignin>();
        }
    }
}
