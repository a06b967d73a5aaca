using System;

namespace Obsalin.Models
{
    /// <summary>A listing whose seller profile the detail phase reads.</summary>
    public class LeadTarget : DataList
    {
    }

    /// <summary>A seller collected from a profile.</summary>
    public class Lead : DataList
    {
        public string Phone { get; set; }
    }

    public class Log
    {
        public DateTime Time { get; set; }
        public string Type { get; set; }
        public string Message { get; set; }
    }
}
