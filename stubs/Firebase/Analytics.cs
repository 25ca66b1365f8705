// Stand-in for Firebase Analytics (Firebase.Analytics): events are written to the log, not sent.
using System.Text;
using UnityEngine;

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventLevelUp = "level_up";
        public const string ParameterLevelName = "level_name";

        /// <summary>Logs "Analytics: name (param=value, …)".</summary>
        public static void LogEvent(string name, params Parameter[] parameters)
        {
            // Any event name and parameter is logged as given, with no check; Firebase itself
            // drops events whose names break its naming rules.
            var line = new StringBuilder("Analytics: ").Append(name);
            if (parameters != null && parameters.Length > 0)
            {
                line.Append(" (");
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (i > 0)
                    {
                        line.Append(", ");
                    }
                    line.Append(parameters[i].Name).Append('=').Append(parameters[i].Value);
                }
                line.Append(')');
            }
            Debug.Log(line.ToString());
        }
    }

    /// <summary>One named value of an analytics event.</summary>
    public class Parameter
    {
        internal string Name { get; }
        internal string Value { get; }

        public Parameter(string parameterName, string parameterValue)
        {
            Name = parameterName;
            Value = parameterValue;
        }
    }
}
