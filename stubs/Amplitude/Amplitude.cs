// Stand-in for the Amplitude analytics SDK: records every event sent with its properties and logs it, so a run shows what reached analytics.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Amplitude
{
    public static Amplitude Instance { get; } = new Amplitude();
    public readonly List<KeyValuePair<string, IDictionary<string, object>>> Events = new List<KeyValuePair<string, IDictionary<string, object>>>();

    public void Init(string apiKey) { }
    public void LogEvent(string eventName, IDictionary<string, object> properties)
    {
        Events.Add(new KeyValuePair<string, IDictionary<string, object>>(eventName, properties));
        Debug.LogFormat("Amplitude: {0} {{{1}}}", eventName, properties == null ? "" : string.Join(", ", properties.Select(p => p.Key + ": " + p.Value)));
    }
}
