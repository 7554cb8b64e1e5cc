/*
 * Looks up a public instance property by name once, falling back to a field of that name. It then
 * reads or writes that member on any target through reflection. Construction fails at once if
 * neither member exists, so Get and Set always find one of the two set.
 */
using System;
using System.Reflection;

namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// Reads and writes one public property or field, found by name on a type, of any instance of
    /// that type.
    /// </summary>
    public class PropertyAccessor
    {
        public PropertyAccessor(Type type, string name)
        {
            // A property wins over a field with the same name, and static or non-public members
            // are never matched.
            m_Property = type.GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (m_Property == null)
            {
                m_Field = type.GetField(name, BindingFlags.Public | BindingFlags.Instance);
                if (m_Field == null)
                    throw new PropertyAccessorException(type.Name + " has no property or field " + name);
            }
        }

        public object Get(object target)
        {
            return m_Property != null ? m_Property.GetValue(target, null) : m_Field.GetValue(target);
        }

        public void Set(object target, object value)
        {
            if (m_Property != null)
                m_Property.SetValue(target, value, null);
            else
                m_Field.SetValue(target, value);
        }

        private readonly PropertyInfo m_Property;
        private readonly FieldInfo m_Field;
    }
}
