// Part of the plain stand-in for the local AD backend (not Active Directory): a user with password and attributes.
using System.Collections.Generic;
using TORDALOR.Core.Api.Services.ActiveDirectory;

namespace TORDALOR.Stubs.Backend
{
    public class AdUser
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public List<Attribute> Attributes { get; set; } = new List<Attribute>();
    }
}
