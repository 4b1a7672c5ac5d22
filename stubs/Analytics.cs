// Stand-in for the outside analytics service: each event becomes one trace line.
using System;
using System.Diagnostics;

namespace Telerik.TestStudio.Analytics
{
    public class AnalyticsManager
    {
        public static AnalyticsManager Instance { get; } = new AnalyticsManager();

        public void TrackEvent(string category, string action, string label, int value)
        {
            Trace.WriteLine(string.Format("{0}/{1}/{2}/{3}", category, action, label, value), "Analytics");
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class AnalyticsEventOptionsAttribute : Attribute
    {
        public string Label { get; set; }
    }
}
