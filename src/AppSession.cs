/*
 * Everything is held in public settable properties, so any caller can change a run's state without
 * checks. The constructor leaves every string empty and every list non-null. SetData is the only
 * member that swaps results and logs together, and it stamps the time when it does.
 */
using System;
using System.Collections.Generic;

namespace Obsalin
{
    public class AppSession
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string LastProcess { get; set; }
        public string SearchKeyword { get; set; }
        public string Category { get; set; }
        public int TargetLimit { get; set; } = 10;
        public bool IsDebug { get; set; } = false;
        public bool IsLoadImage { get; set; } = false;
        /// <summary>
        /// Paging and scroll counting start at 1, not 0.
        /// </summary>
        public int Page { get; set; } = 1;
        public int ScrollKe { get; set; } = 1;
        public bool IsProcessing { get; set; } = false;
        public bool IsStopScroll { get; set; } = false;
        public AppSettings Cfg { get; set; }
        public List<LeadTarget> Targets { get; set; }
        public List<Lead> Results { get; set; }
        public List<Log> Logs { get; set; }
        public List<string> ListIds { get; set; }
        public List<string> ListIdsStr { get; set; }
        public int JmlInsert { get; set; } = 0;
        public int JmlUpdate { get; set; } = 0;
        public int JmlIgnored { get; set; } = 0;
        /// <summary>
        /// LastUpdate uses UTC, so comparing it with local DateTime.Now would be off by the
        /// machine's offset.
        /// </summary>
        public DateTime LastUpdate { get; set; }
        public AppSession(string code, string name, AppSettings cfg)
        {
            Code = code;
            Name = name;
            LastProcess = "";
            SearchKeyword = "";
            Category = "";
            Cfg = cfg;
            Targets = new List<LeadTarget>();
            Results = new List<Lead>();
            Logs = new List<Log>();
            ListIds = new List<string>();
            ListIdsStr = new List<string>();
            LastUpdate = DateTime.UtcNow;
        }
        /// <summary>
        /// The given lists are stored as references, not copied, and null is stored as passed. The
        /// ID lists and the counters are left unchanged.
        /// </summary>
        public void SetData(List<Lead> results, List<Log> logs)
        {
            Results = results;
            Logs = logs;
            LastUpdate = DateTime.UtcNow;
        }
    }
}
