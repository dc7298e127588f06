/*
 * Settings record for a login, covering credentials, domain, export path, bilingual layout, start
 * location, and the animation and image switches.
 */
using Client.EntityModels.Enums;
using System;

namespace Client.EntityModels.Login
{
    public class UserConfig
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public bool IsRemembered { get; set; }
        public Guid DomainID { get; set; }
        public string ExportPath { get; set; }
        public bool IsDoubleLang { get; set; }
        public bool IsBeforePagrah { get; set; }
        public LocationEnum Location { get; set; }
        public bool EnableAni { get; set; }
        public bool EnableImage { get; set; }
    }
}
