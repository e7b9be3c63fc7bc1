/*
 * Builds the body of an enemy tip from the unit's config entry "Units.<name>" and shows it only
 * the first time that name is requested, remembered in PlayerPrefs. ShowContent clears the
 * previous icons, adds up to three stat columns (lives, speed, attack), and fills the parent
 * window's title, description and thumbnail. Icons are created hidden. UpdateIconPositions must
 * run later, once the window is shown, to activate and lay them out. _icons and _iconsBlock hold
 * the state shared between these steps.
 */
using UnityEngine;
using System.Collections.Generic;
using UI;

namespace Tips
{
	public class EnemyTipContent: TipContentBase
	{
		public Transform iconContainer;
		public tk2dSprite thumbnailSprite;
		
		private IconsBlock _iconsBlock = new IconsBlock();
		private List<EnemyTipIcon> _icons = new List<EnemyTipIcon>();
		
		/// <summary>
		/// Key prefix for the per-tip seen flag. PlayerPrefs.GetInt returns 0 for a missing key, so
		/// a never-shown tip counts as unseen.
		/// </summary>
		private static string _prefix = "ET_Content_";

		public static bool AlreadySeen(string _tipName)
		{
			return PlayerPrefs.GetInt(_prefix + _tipName) == 1;
		}
		
		private void SetSeen(string _tipName, bool _seen)
		{
			PlayerPrefs.SetInt(_prefix + _tipName, _seen ? 1 : 0);
		}

		protected override void Awake()
		{
			base.Awake();
			
			Assert.IsAssigned(iconContainer);

			
		}

		protected virtual void Start()
		{
		}

		/// <summary>
		/// Returns false, leaving the window untouched, when the parent is null, the unit has no
		/// config entry or the tip was already seen. On success it marks the tip seen, so it will
		/// not appear again in later sessions either.
		/// </summary>
		public virtual bool ShowContent(EnemyTips _parent, string _tipName)
		{
			var unitConfig = Global.ConfigBase.GetConfigField("Units." + _tipName);
			
			if (_parent == null || unitConfig == null || AlreadySeen(_tipName))
				return false;
			
			DestroyOldIcons();
			
			var lives = unitConfig.GetProperty<float>("lives");
			var attack = unitConfig.GetProperty<float>("attack");
			var speed = BelrivexConfigHelper.ToSpeedStringValue(unitConfig.GetProperty<float>("speed"));
			
			// Columns are added in the order lives, speed, attack. Zero or negative numbers and an
			// empty speed string add no column.
			if (lives > 0)
				SetColumnWithIcon("lives", lives);
			if (!string.IsNullOrEmpty(speed))
				SetColumnWithIcon("speed", speed);
			if (attack > 0)
				SetColumnWithIcon("attack", attack);
			
			_parent.title.text = GetLocalizedValue("ET_" + _tipName + "_Title");
			_parent.description.text = GetLocalizedValue("ET_" + _tipName + "_Description");
			
			int spriteId = thumbnailSprite.GetSpriteIdByName(_tipName + "_Thumbnail", -1);
			
			// -1 means no thumbnail exists; the sprite is then hidden, and shown again for later
			// tips that have one.
			if (spriteId != -1)
			{
				thumbnailSprite.spriteId = spriteId;
				thumbnailSprite.SetActive(true);
			}
			else
			{
				thumbnailSprite.SetActive(false);
			}
			
			SetActive(true);
			SetSeen(_tipName, true);
			
			return true;
		}


		/// <summary>
		/// Returns null when the key has no translation, so the text mesh then gets null.
		/// </summary>
		private string GetLocalizedValue(string _localizationID)
		{
			string localizedValue = localization.GetValue(_localizationID);
			
			if (localizedValue == null)
			{
				Debug.LogWarning("Error, unable to get localized value of " + _localizationID);
				return null;
			}
			
			return localizedValue;
		}

		/// <summary>
		/// Several property names map to one icon prefab. An unknown name adds nothing.
		/// </summary>
		protected void SetColumnWithIcon(string _property, string _value)
		{
			switch (_property)
			{
				case "attack":
				case "damage":
					AddColumnWithIcon("ET_AttackIcon", _value);
					break;
				case "defense":
				case "defence":
					AddColumnWithIcon("ET_DefenseIcon", _value);
					break;
				case "health":
				case "lives":
				case "live":
					AddColumnWithIcon("ET_HealthIcon", _value);
					break;
				case "range":
				case "radius":
					AddColumnWithIcon("ET_RangeIcon", _value);
					break;
				case "speed":
					AddColumnWithIcon("ET_SpeedIcon", _value);
					break;
			}
		}

		protected void SetColumnWithIcon(string _property, float _number)
		{
			SetColumnWithIcon(_property, _number.ToString());
		}

		protected void SetColumnWithIcon(string _property, int _number)
		{
			SetColumnWithIcon(_property, _number.ToString());
		}

		/// <summary>
		/// The icon is parented to iconContainer and kept hidden until layout. If it cannot be
		/// created, the column is skipped and the remaining ones close up.
		/// </summary>
		private void AddColumnWithIcon(string _iconPrefab, string _value)
		{
			var icon = ResourceManager.GetInstance().GetObject<EnemyTipIcon>(ResourceType.Other, _iconPrefab, iconContainer);
			
			if (icon == null)
			{
				Debug.Log("Error, unable to AddColumnWithIcon " + _iconPrefab);
				return;
			}
			
			icon.transform.localScale = Vector3.one;
			icon.text.text = _value;
			// Commit makes the text mesh rebuild with the new string.
			icon.text.Commit();
			icon.SetActive(false);

			_icons.Add(icon);
		}

		/// <summary>
		/// Places icons right to left from the container origin, first added rightmost. For
		/// example, widths 0.2 and 0.3 put the first at -0.2 (offset then -0.225 after padding) and
		/// the second at -0.525.
		/// </summary>
		public void UpdateIconPositions()
		{
			_iconsBlock.offset = 0;
			
			foreach (var icon in _icons)
			{
				if (icon == null)
					continue;

				icon.SetActive(true);
				
				_iconsBlock.offset -= icon.size.x;
				
				icon.localPosition = new Vector3(_iconsBlock.offset, 0, 0);
				
				_iconsBlock.offset -= _iconsBlock.padding.x;
			}
		}

		private void DestroyOldIcons()
		{
			foreach (var icon in _icons)
			{
				if (icon != null)
					icon.Destroy();
			}
			
			_icons.Clear();
			// A fresh block resets the running offset to zero for the next tip.
			_iconsBlock = new IconsBlock();
		}
		
		
		private class IconsBlock
		{
			public float offset = 0;
			public Vector2 padding = new Vector2(0.025f, 0);
		}
	}
}

public class EnemyTipIcon: UIIconWithText
{
}
