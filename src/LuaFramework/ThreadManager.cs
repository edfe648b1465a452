using System;
using System.Collections.Generic;

// A piece of work handed to ThreadManager: Key names it, evParams carries its arguments.
public class ThreadEvent {
    public string Key;
    public List<object> evParams = new List<object>();
}

// What ThreadManager reports to the callback of an event.
public class NotiData {
    public string evName;
    public object evParam;

    public NotiData(string name, object param) {
        evName = name;
        evParam = param;
    }
}

namespace LuaFramework {
    // Takes events from any thread and hands each to its callback on the next frame, on the main thread.
    public class ThreadManager : Manager {
        private readonly Queue<KeyValuePair<ThreadEvent, Action<NotiData>>> events = new Queue<KeyValuePair<ThreadEvent, Action<NotiData>>>();

        public void AddEvent(ThreadEvent ev, Action<NotiData> func) {
            lock (events) events.Enqueue(new KeyValuePair<ThreadEvent, Action<NotiData>>(ev, func));
        }

        void Update() {
            while (true) {
                KeyValuePair<ThreadEvent, Action<NotiData>> e;
                lock (events) {
                    if (events.Count == 0) return;
                    e = events.Dequeue();
                }
                if (e.Value != null) e.Value(new NotiData(e.Key.Key, e.Key.evParams));
            }
        }
    }
}
