// Replacement for the value slots of the anti-cheat SDK the TssSdt* wrappers come from (the SDK itself
// is not rebuilt): each slot keeps its value.
public class TssSdtSlot<T>
{
    T m_value;
    public T GetValue() { return m_value; }
    public void SetValue(T v) { m_value = v; }
}

public class TssSdtByteSlot : TssSdtSlot<byte> { public static TssSdtByteSlot NewSlot(object obj) { return new TssSdtByteSlot(); } }
public class TssSdtUshortSlot : TssSdtSlot<ushort> { public static TssSdtUshortSlot NewSlot(object obj) { return new TssSdtUshortSlot(); } }
public class TssSdtFloatSlot : TssSdtSlot<float> { public static TssSdtFloatSlot NewSlot(object obj) { return new TssSdtFloatSlot(); } }
public class TssSdtDoubleSlot : TssSdtSlot<double> { public static TssSdtDoubleSlot NewSlot(object obj) { return new TssSdtDoubleSlot(); } }
