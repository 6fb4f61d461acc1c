// Stand-in for the Amplitude analytics SDK: logs every event sent with its properties, so a run shows what reached analytics.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Amplitude
{
    public static Amplitude Instance { get; } = new Amplitude();

    public void Init(string apiKey) { }
    public void LogEvent(string eventName, IDictionary<string, object> properties)
    {
        Debug.LogFormat("Amplitude: {0} {{{1}}}", eventName, properties == null ? "" : string.Join(", ", properties.Select(p => p.Key + ": " + p.Value)));
    }
}
