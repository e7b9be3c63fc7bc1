using System;
using System.Reflection;
using UnityEngine;

namespace Global
{
	/// <summary>
	/// A block of Config, such as Config.Units.Angina. ConfigBase gives it its path as name
	/// ("Units.Angina") and copies its [DefaultValue]s in; callers that know a block only by path
	/// read and write its public properties by name.
	/// </summary>
	public class ConfigField
	{
		public string name { get; internal set; }

		/// <summary>
		/// A missing property gives default(T) and a warning.
		/// </summary>
		public T GetProperty<T>(string _name)
		{
			PropertyInfo property = GetType().GetProperty(_name, BindingFlags.Public | BindingFlags.Instance);
			if (property == null || !property.CanRead)
			{
				Debug.LogWarning("ConfigField " + name + " has no property " + _name);
				return default(T);
			}

			object value = property.GetValue(this);
			if (value is T)
				return (T)value;
			return (T)Convert.ChangeType(value, typeof(T));
		}

		public void SetProperty<T>(string _name, T _value)
		{
			PropertyInfo property = GetType().GetProperty(_name, BindingFlags.Public | BindingFlags.Instance);
			if (property == null || !property.CanWrite)
			{
				Debug.LogWarning("ConfigField " + name + " has no settable property " + _name);
				return;
			}

			object value = _value;
			if (value != null && value.GetType() != property.PropertyType)
				value = Convert.ChangeType(value, property.PropertyType);
			property.SetValue(this, value);
		}

		public static Vector2 NumToVectorRange(float _range)
		{
			return ConfigBase.NumToVectorRange(_range);
		}
	}
}
