/*
 * Keeps a double in a TssSdtDoubleSlot owned by a wrapper object, which the private accessors
 * create on first use. Implicit conversions let the wrapper stand in for a double: reading a null
 * wrapper gives 0.0, and assigning a double builds a new wrapper. Increment and decrement return
 * new wrappers and leave the operand untouched.
 */
using UnityEngine;

/// <summary>
/// 可捕获Double，数值修改通知网络同步
/// </summary>
public class TssSdtDouble
{
    private TssSdtDoubleSlot m_slot;

    /// <summary>
    /// Leaves m_slot null; the first GetValue or SetValue creates it, so NewTssSdtDouble only makes
    /// that allocation earlier.
    /// </summary>
    public TssSdtDouble()
    {

    }

    public static TssSdtDouble NewTssSdtDouble()
    {
        TssSdtDouble ret = new TssSdtDouble();
        ret.m_slot = TssSdtDoubleSlot.NewSlot(null);
        return ret;
    }

    double GetValue()
    {
        if (null == m_slot)
        {
            m_slot = TssSdtDoubleSlot.NewSlot(null);
        }

        return m_slot.GetValue();
    }

    void SetValue(double v)
    {
        if (null == m_slot)
        {
            m_slot = TssSdtDoubleSlot.NewSlot(null);
        }

        m_slot.SetValue(v);
    }

    public static implicit operator double(TssSdtDouble v)
    {
        if (null == v)
        {
            return 0.0;
        }
        return v.GetValue();
    }
    public static implicit operator TssSdtDouble(double v)
    {
        TssSdtDouble ret = new TssSdtDouble();
        ret.SetValue(v);
        return ret;
    }
    public static TssSdtDouble operator ++(TssSdtDouble v)
    {
        TssSdtDouble ret = new TssSdtDouble();

        if (null == v)
        {
            // A null operand yields 0.0, not 1.0.
            ret.SetValue(0.0);
        }
        else
        {
            double value = v.GetValue();
            // Adds exactly 1.0, so 2.5 becomes 3.5.
            value++;
            ret.SetValue(value);
        }

        return ret;
    }

    public static TssSdtDouble operator --(TssSdtDouble v)
    {
        TssSdtDouble ret = new TssSdtDouble();

        if (null == v)
        {
            ret.SetValue(0.0);
        }
        else
        {
            double value = v.GetValue();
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
