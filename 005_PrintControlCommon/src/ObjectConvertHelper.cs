namespace PrintControl.Common
{
    using System;

    /// <summary>
    /// 对象转换
    /// </summary>
    public class ObjectConvertHelper
    {
        /// <summary>
        /// object2type
        /// </summary>
        /// <typeparam name="T">the type</typeparam>
        /// <param name="value">the value</param>
        /// <returns>return value</returns>
        public static T ToType<T>(object value)
        {
            // The cast can throw InvalidCastException only if the helper returns something not
            // assignable to T, for example null when T is a non-nullable struct. That cannot
            // happen because value types get a default instance.
            return (T)ToType(typeof(T), value);
        }

        /// <summary>
        /// object2Type
        /// </summary>
        /// <param name="type">the type</param>
        /// <param name="value">the value</param>
        /// <returns>return value</returns>
        private static object ToType(Type type, object value)
        {
            // && binds tighter than ||, so an empty string counts as "no value" only when the
            // target is not string. ToType<int>("") gives 0, but ToType<string>("") gives "".
            if (value == null || value is DBNull || type != typeof(string) && value is string && string.IsNullOrEmpty((string)value))
            {
                if (type.IsValueType)
                {
                    // For a missing value, value types get their default instance, so
                    // ToType<int>(DBNull.Value) gives 0 and ToType<bool>(null) gives false.
                    return Activator.CreateInstance(type);
                }

                return null;
            }

            // Returns the same instance when it already fits the target type, such as an int boxed
            // as object or a subclass for a base type.
            if (type.IsAssignableFrom(value.GetType()))
            {
                return value;
            }

            // Uses the current thread culture. A string that does not parse throws
            // FormatException, and an unsupported pair throws InvalidCastException.
            return Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type);
        }
    }
}
