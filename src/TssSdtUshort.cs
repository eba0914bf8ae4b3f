/*
 * Keeps a ushort in a TssSdtUshortSlot owned by a wrapper object, which the private accessors
 * create on first use. Implicit conversions let the wrapper stand in for a ushort: reading a null
 * wrapper gives 0, and assigning a ushort builds a new wrapper. Increment and decrement return new
 * wrappers and leave the operand untouched.
 */
using UnityEngine;

/// <summary>
/// 可捕获UINT，数值修改通知网络同步
/// </summary>
public class TssSdtUshort
{
    private TssSdtUshortSlot m_slot;

    /// <summary>
    /// Leaves m_slot null; the first GetValue or SetValue creates it, so NewTssSdtUshort only makes
    /// that allocation earlier.
    /// </summary>
    public TssSdtUshort()
    {

    }

    public static TssSdtUshort NewTssSdtUshort()
    {
        TssSdtUshort ret = new TssSdtUshort();
        ret.m_slot = TssSdtUshortSlot.NewSlot(null);
        return ret;
    }

    ushort GetValue()
    {
        if (null == m_slot)
        {
            m_slot = TssSdtUshortSlot.NewSlot(null);
        }

        return m_slot.GetValue();
    }

    void SetValue(ushort v)
    {
        if (null == m_slot)
        {
            m_slot = TssSdtUshortSlot.NewSlot(null);
        }

        m_slot.SetValue(v);
    }

    public static implicit operator ushort(TssSdtUshort v)
    {
        if (null == v)
        {
            return 0;
        }
        return v.GetValue();
    }

    public static implicit operator TssSdtUshort(ushort v)
    {
        TssSdtUshort ret = new TssSdtUshort();
        ret.SetValue(v);
        return ret;
    }

    public static TssSdtUshort operator ++(TssSdtUshort v)
    {
        TssSdtUshort ret = new TssSdtUshort();

        if (null == v)
        {
            // A null operand yields 0, not 1.
            ret.SetValue(0);
        }
        else
        {
            ushort value = v.GetValue();
            // Unless overflow checking is on, 65535 wraps to 0 here, and 0 wraps to 65535 on
            // decrement.
            value++;
            ret.SetValue(value);
        }

        return ret;
    }

    public static TssSdtUshort operator --(TssSdtUshort v)
    {
        TssSdtUshort ret = new TssSdtUshort();

        if (null == v)
        {
            ret.SetValue(0);
        }
        else
        {
            ushort value = v.GetValue();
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
