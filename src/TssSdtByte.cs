/*
 * Keeps a byte in a TssSdtByteSlot owned by a wrapper object, which the private accessors create
 * on first use. Implicit conversions let the wrapper stand in for a byte: reading a null wrapper
 * gives 0, and assigning a byte builds a new wrapper. Increment and decrement return new wrappers
 * and leave the operand as it was.
 */
using UnityEngine;

/// <summary>
/// 可捕获BYTE，数值修改通知网络同步
/// </summary>
public class TssSdtByte
{
    private TssSdtByteSlot m_slot;

    /// <summary>
    /// Leaves m_slot null; the first GetValue or SetValue creates it, so NewTssSdtByte only makes
    /// that allocation earlier.
    /// </summary>
    public TssSdtByte()
    {

    }

    public static TssSdtByte NewTssSdtByte()
    {
        TssSdtByte ret = new TssSdtByte();
        ret.m_slot = TssSdtByteSlot.NewSlot(null);
        return ret;
    }

    byte GetValue()
    {
        if (null == m_slot)
        {
            m_slot = TssSdtByteSlot.NewSlot(null);
        }

        return m_slot.GetValue();
    }

    void SetValue(byte v)
    {
        if (null == m_slot)
        {
            m_slot = TssSdtByteSlot.NewSlot(null);
        }

        m_slot.SetValue(v);
    }

    public static implicit operator byte(TssSdtByte v)
    {
        if (null == v)
        {
            return 0;
        }
        return v.GetValue();
    }

    public static implicit operator TssSdtByte(byte v)
    {
        TssSdtByte ret = new TssSdtByte();
        ret.SetValue(v);
        return ret;
    }

    public static TssSdtByte operator ++(TssSdtByte v)
    {
        TssSdtByte ret = new TssSdtByte();

        // A null operand yields a wrapper holding 0, not 1.
        if (null == v)
        {
            ret.SetValue(0);
        }
        else
        {
            byte value = v.GetValue();
            // Unless overflow checking is on, 255 wraps to 0 here, and 0 wraps to 255 on
            // decrement.
            value++;
            ret.SetValue(value);
        }

        return ret;
    }

    public static TssSdtByte operator --(TssSdtByte v)
    {
        TssSdtByte ret = new TssSdtByte();

        if (null == v)
        {
            ret.SetValue(0);
        }
        else
        {
            byte value = v.GetValue();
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
