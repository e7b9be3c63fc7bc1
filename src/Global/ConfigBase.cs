using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Global
{
	/// <summary>
	/// Base of the game's Config. Its static blocks (Units, Heroes, Upgrades, Shop) are found by
	/// reflection: every ConfigField reachable from a public static field of a ConfigBase subclass,
	/// through public instance fields, gets the dotted path of those fields as its name, such as
	/// "Units.Angina" or "Upgrades.Bomb.Damage". The one instance, made by GetInstance, sets up the
	/// loading tips and the sound volumes.
	/// </summary>
	public class ConfigBase
	{
		/// <summary>
		/// Perspective of the map: a range of r is an ellipse of r across and 0.75 * r deep.
		/// </summary>
		public const float rangeDepthRatio = 0.75f;

		public static string itunesLink = "itms-apps://itunes.apple.com/app/idXXXXXXXXX";

		/// <summary>
		/// The highest speed a unit can be given (Unit.speedOnly).
		/// </summary>
		public static float maxUnitSpeed = 1f;

		/// <summary>
		/// The highest speed bonus of a building (Building.speedBonusPercentsClamped).
		/// </summary>
		public static float maxSpeedBonus = 0.4f;

		/// <summary>
		/// Sound volume at game speed 1x, 2x and 4x (GameController); SetupSound sets them.
		/// </summary>
		public static float soundVolume1x = 1f;
		public static float soundVolume2x = 1f;
		public static float soundVolume4x = 1f;

		private static ConfigBase _instance;
		private static List<ConfigField> _fields;

		protected ConfigBase()
		{
			SetupLoadingTips();
			SetupSound();
		}

		/// <summary>
		/// Makes the game's config (the ConfigBase subclass) on the first call, which also runs its
		/// static setup.
		/// </summary>
		public static ConfigBase GetInstance()
		{
			if (_instance == null)
			{
				Type type = configTypes.FirstOrDefault() ?? typeof(ConfigBase);
				_instance = (ConfigBase)Activator.CreateInstance(type, true);
			}
			return _instance;
		}

		protected virtual void SetupLoadingTips()
		{
		}

		protected virtual void SetupSound()
		{
		}

		protected static void AddTip(UI.LoadingTipContainer _tip)
		{
			Singleton<UI.UILoadingTipsController>.GetInstance().AddTip(_tip);
		}

		public static Vector2 NumToVectorRange(float _range)
		{
			return new Vector2(_range, _range * rangeDepthRatio);
		}

		/// <summary>
		/// Copies each [DefaultValue] into its settable property, in every block.
		/// </summary>
		public static void ResetAllFields()
		{
			foreach (ConfigField field in fields)
			{
				foreach (PropertyInfo property in field.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				{
					DefaultValueAttribute attribute = property.GetCustomAttribute<DefaultValueAttribute>();
					if (attribute == null || !property.CanWrite)
						continue;

					object value = attribute.Value;
					if (value != null && value.GetType() != property.PropertyType)
						value = Convert.ChangeType(value, property.PropertyType);
					property.SetValue(field, value);
				}
			}
		}

		/// <summary>
		/// The block at a path such as "Units.Angina", or null.
		/// </summary>
		public static ConfigField GetConfigField(string _path)
		{
			return fields.FirstOrDefault(_field => _field.name == _path);
		}

		/// <summary>
		/// The blocks whose path starts with a prefix such as "Heroes.", in declaration order.
		/// </summary>
		public static List<ConfigField> GetConfigFields(string _prefix)
		{
			return fields.FindAll(_field => _field.name.StartsWith(_prefix, StringComparison.Ordinal));
		}

		private static IEnumerable<Type> configTypes
		{
			get { return typeof(ConfigBase).Assembly.GetTypes().Where(_type => _type.IsSubclassOf(typeof(ConfigBase))); }
		}

		private static List<ConfigField> fields
		{
			get
			{
				if (_fields == null)
				{
					List<ConfigField> found = new List<ConfigField>();
					foreach (Type type in configTypes)
						foreach (FieldInfo info in type.GetFields(BindingFlags.Public | BindingFlags.Static))
							CollectFields(info.GetValue(null), info.Name, found);
					_fields = found;
				}
				return _fields;
			}
		}

		private static void CollectFields(object _value, string _path, List<ConfigField> _found)
		{
			if (_value == null || _value is string || !_value.GetType().IsClass || _value.GetType().Assembly != typeof(ConfigBase).Assembly)
				return;

			ConfigField field = _value as ConfigField;
			if (field != null)
			{
				if (_found.Contains(field))
					return;
				field.name = _path;
				_found.Add(field);
			}

			foreach (FieldInfo info in _value.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				CollectFields(info.GetValue(_value), _path + "." + info.Name, _found);
		}
	}
}
