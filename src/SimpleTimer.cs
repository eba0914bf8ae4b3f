/*
 * Times one interval on Time.realtimeSinceStartup; Start arms it and IsEnd reports expiry.
 */
using UnityEngine;

//管理自己的时间 2014-12-08
public class SimpleTimer
{
    private float m_startTime;
    private float m_interval;

    public SimpleTimer() { }

    public void Start(float interval)
    {
        m_startTime = Time.realtimeSinceStartup;
        m_interval = interval;
    }

    public bool IsEnd()
    {
        // The comparison is strict: Start(2) called at 10.0 ends only after 12.0.
        if (Time.realtimeSinceStartup > m_interval + m_startTime)
        {
            return true;
        }
        return false;
    }

}
