/*
 * Process-wide singleton that holds an event list, whose size GetEventCount reports, and keeps
 * running per-type totals in saved ints.
 */
using System.Collections.Generic;

public class EventController {
    public static EventController instance = new EventController();
    public List<string> events = new List<string>();

    public int GetEventCount() {
        return events.Count;
    }

    /// <summary>
    /// Adds value to the saved total "Event{type}".
    /// </summary>
    public void CollectDataByType(EventContentType type, int value) {
        string key = "Event" + type;
        // A missing key reads as 0, so the first call for a type saves just value.
        CommonUtil.SetDataInt(key, CommonUtil.GetDataInt(key, 0) + value, true);
    }
}
