/*
 * Event data for a model change: the key that changed, plus its old and new values.
 */
using System;

public class ValueUpdateEventArgs : EventArgs {

    public ValueUpdateEventArgs(string key, object oldValue, object newValue) {
        this.key = key;
        this.oldValue = oldValue;
        this.newValue = newValue;
    }

    /// <summary>
    /// Lets callers create empty args and fill the settable properties later.
    /// </summary>
    public ValueUpdateEventArgs() {
    }

    public string key {
        get;
        set;
    }

    public object oldValue {
        get;
        set;
    }

    public object newValue {
        get;
        set;
    }
}
