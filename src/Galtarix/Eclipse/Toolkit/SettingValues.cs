/*
 * Holds a category and a fixed-length array of setting values sized by the constructor.
 */
using System;
using System.ComponentModel;

namespace Galtarix.Eclipse.Toolkit
{
  public class SettingValues
  {
    public uint? Category = null;
    public object[] Values;

    public SettingValues(uint? category, int count)
    {
      Category = category;
      Values = new Object[count];
    }

    /// <summary>
    /// Equal only to another SettingValues with the same category (two nulls match) and the same
    /// length, comparing each element with Object.Equals so nulls and boxed values compare by
    /// value.
    /// </summary>
    public override bool Equals(object obj)
    {
      SettingValues rhs = obj as SettingValues;
      if (rhs == null)
        return false;

      if ((Category != rhs.Category) ||(Values.Length != rhs.Values.Length))
        return false;

      for (int i = 0; i < Values.Length; i++)
      {
        if (!Object.Equals(Values[i], rhs.Values[i]))
          return false;
      }

      return true;
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

  }
}
