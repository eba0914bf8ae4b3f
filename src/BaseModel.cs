/*
 * Base for data models: it raises an event carrying the key and the old and new values whenever a
 * subclass reports a change.
 */
using System;

public class BaseModel {
    public BaseModel() {
    }

    public event EventHandler<ValueUpdateEventArgs> valueUpdateEvent;

    /// <summary>
    /// The null check skips dispatch when nothing is subscribed, since raising an event with no
    /// handlers would throw.
    /// </summary>
    public void DispatchValueUpdate(string key, object oldValue, object newValue) {
        if (valueUpdateEvent != null) {
            valueUpdateEvent(this, new ValueUpdateEventArgs(key, oldValue, newValue));
        }
    }

    public void DispatchValueUpdate(ValueUpdateEventArgs args) {
        if (valueUpdateEvent != null) {
            valueUpdateEvent(this, args);
        }
    }
}
