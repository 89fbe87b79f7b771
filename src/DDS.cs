/*
 * Declares a container class whose nested KV pairs one untyped key with one untyped value, so
 * value types get boxed.
 */
namespace com.rg.VeldeTor
{
    /// <summary>
    /// 数据结构.
    /// </summary>
    public class DDS
    {
        public class KV
        {
            public object key;

            public object value;

            public KV(object _key, object _value)
            {
                key = _key;
                value = _value;
            }
        }
    }
}
