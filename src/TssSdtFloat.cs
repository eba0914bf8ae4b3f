/*
 * Keeps a float in a TssSdtFloatSlot owned by a wrapper object, which the private accessors create
 * on first use. Implicit conversions let the wrapper stand in for a float: reading a null wrapper
 * gives 0, and assigning a float builds a new wrapper. Increment and decrement return new wrappers
 * and leave the operand untouched.
 */
using UnityEngine;

/// <summary>
/// 可捕获FLOAT，数值修改通知网络同步
/// </summary>
public class TssSdtFloat
{
    private TssSdtFloatSlot m_slot;

    /// <summary>
    /// Leaves m_slot null; the first GetValue or SetValue creates it, so NewTssSdtFloat only makes
    /// that allocation earlier.
    /// </summary>
    public TssSdtFloat()
    {

    }

    public static TssSdtFloat NewTssSdtFloat()
    {
        TssSdtFloat ret = new TssSdtFloat();
        ret.m_slot = TssSdtFloatSlot.NewSlot(null);
        return ret;
    }

    float GetValue()
    {
        if (null == m_slot)
        {
            m_slot = TssSdtFloatSlot.NewSlot(null);
        }

        return m_slot.GetValue();
    }

    void SetValue(float v)
    {
        if (null == m_slot)
        {
            m_slot = TssSdtFloatSlot.NewSlot(null);
        }

        m_slot.SetValue(v);
    }

    public static implicit operator float(TssSdtFloat v)
    {
        if (null == v)
        {
            return 0.0f;
        }
        return v.GetValue();
    }

    public static implicit operator TssSdtFloat(float v)
    {
        TssSdtFloat ret = new TssSdtFloat();
        ret.SetValue(v);
        return ret;
    }

    public static TssSdtFloat operator ++(TssSdtFloat v)
    {
        TssSdtFloat ret = new TssSdtFloat();

        if (null == v)
        {
            // A null operand yields 0, not 1.
            ret.SetValue(0.0f);
        }
        else
        {
            float value = v.GetValue();
            // Above 16777216 (2^24) a float cannot hold every integer, so adding 1 may leave the
            // value unchanged.
            value++;
            ret.SetValue(value);
        }

        return ret;
    }

    public static TssSdtFloat operator --(TssSdtFloat v)
    {
        TssSdtFloat ret = new TssSdtFloat();

        if (null == v)
        {
            ret.SetValue(0.0f);
        }
        else
        {
            float value = v.GetValue();
            value--;
            ret.SetValue(value);
        }
        return ret;
    }

    public override string ToString()
    {
        return string.Format("{0}", GetValue());
    }
}
