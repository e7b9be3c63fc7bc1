/*
 * Keeps each level's progress in PlayerPrefs as one JSON string per level ID, holding the best
 * difficulty reached and the pill count earned in each difficulty. GameData caches Data rows in a
 * dictionary keyed by level ID. GetData only builds a row when a saved string already exists, so
 * unplayed levels read as null and the query methods fall back to 0, -1 or Easy. SaveLevelData
 * folds medium and hard IDs into their base ID, creates the row if needed and credits the player
 * with any pill gain.
 */
using UnityEngine;
using System.Collections.Generic;
using UI.AboutLevel;
using Libs;

public class GameData : Singleton<GameData> 
{
    /// <summary>
    /// Wraps one level's JSON object; each setter that changes it writes the whole object straight
    /// back to PlayerPrefs through Save.
    /// </summary>
    public class Data
    {
        public const string levelIDKey = "levelID";
        public const string difficultyKey = "difficulty";

        JSONObject data;

        /// <summary>
        /// With no saved string, an empty object is made and the level ID is written into it, and
        /// that setter saves at once, so merely creating a row makes LevelCompleted true for that
        /// level. Otherwise the stored JSON is parsed and its own levelID field is used.
        /// </summary>
        public Data(string levelID)
        {
            string jsonString = PlayerPrefs.GetString(levelID);

            if (string.IsNullOrEmpty(jsonString))
            {
                data = new JSONObject(JSONObject.Type.OBJECT);
                this.levelID = levelID;
            }
            else
            {
                data = new JSONObject(jsonString);
            }
        }

        public UIDifficultySettings.Difficulty difficulty
        {
            get 
            {
                return (UIDifficultySettings.Difficulty)data.GetFieldi(difficultyKey);
            }
            set
            {
                if (data != null)
                {
                    data.SetField(difficultyKey, (int)value);
                    Save();
                }
            }
        }
        public string levelID
        {
            get
            {
                if (data == null)
                {
                    return null;
                }
                return data.GetField(levelIDKey).str;
            }
            set
            {
                if (data != null)
                {
                    data.SetField(levelIDKey, value);
                    Save();
                }
            }
        }

		/// <summary>
		/// Enum ToString yields the member name, so Easy gives the key numPills_Easy.
		/// </summary>
		public string GetNumPillsKey(UIDifficultySettings.Difficulty difficulty)
        {
            return "numPills_" + difficulty;
        }

        public int GetNumPillsInDifficulty(UIDifficultySettings.Difficulty difficulty)
        {
            if (data == null)
            {
                return 0;
            }

            return data.GetFieldi(GetNumPillsKey(difficulty));
        }

        public void SetNumPillsInDifficulty(UIDifficultySettings.Difficulty difficulty, int numPills)
        {
            if (data == null)
            {
                return;
            }

            data.SetField(GetNumPillsKey(difficulty), numPills);
            Save();
        }

        /// <summary>
        /// Save is skipped while no level ID is set, because the ID is the PlayerPrefs key;
        /// PlayerPrefs.Save writes to disk on every call.
        /// </summary>
        public void Save()
        {
            if (string.IsNullOrEmpty(levelID) || data == null)
            {
                return;
            }

            PlayerPrefs.SetString(levelID, data.ToString());
            PlayerPrefs.Save();
        }

        public override string ToString()
        {
            if (data == null)
            {
                return null;
            }
            return data.ToString();
        }
    }

   

    /// <summary>
    /// Cache of rows by level ID; rows are added here only for levels that have saved data or were
    /// just saved.
    /// </summary>
    protected Dictionary<string, Data> rows = new Dictionary<string, Data>();

    /// <summary>
    /// The Player instance is fetched once, when GameData is constructed.
    /// </summary>
    Player _player = Player.GetInstance();	

	public Data GetData(string id)
	{
        if (string.IsNullOrEmpty(id) || rows == null)
        {
            return null;
        }


        Data data = null;

        if(rows.ContainsKey(id))
        {
            data = rows[id];
        }
        else
        {
            // Nothing is cached for an ID without a saved string, so the next call for it checks
            // PlayerPrefs again.
            if (!string.IsNullOrEmpty(PlayerPrefs.GetString(id)))
            {
                rows[id] = data = new Data(id);
            }
        }

		return data;
	}

    public bool IsMediumOrHard(string _levelID)
    {
        if (_levelID == null)
        {
            return false;
        }
        // Plain substring test: Level_3_Hard and Level_3_Medium both match.
        return _levelID.Contains("_Medium") || _levelID.Contains("_Hard");
    }

    /// <summary>
    /// Example: Level_3_Medium and Level_3_Hard both become Level_3.
    /// </summary>
    public string GetLevelWithoutPostfix(string _levelID)
    {
        return _levelID
            .Replace("_Medium", string.Empty)
            .Replace("_Hard", string.Empty);
    }

	public void SaveLevelData(string _levelID, int _numPills, UIDifficultySettings.Difficulty _difficulty, bool _setTotalPills = true)
	{
        if (_levelID == null)
        {
            return;
        }
        // All difficulty variants of a level share the base level's row, with pills kept per
        // difficulty inside it.
        var withoutPostfix = GetLevelWithoutPostfix(_levelID);

        Data data = GetData(withoutPostfix);

		if (data == null) 
		{
			rows[withoutPostfix] = data = new Data(withoutPostfix);
		}

        // Enum values compare by their numbers, and only a higher one replaces the stored
        // difficulty, so replaying on a lower difficulty never lowers it.
        if (_difficulty > data.difficulty)
        {
            data.difficulty = _difficulty;
        }

        var prevLevelPillsCount = data.GetNumPillsInDifficulty(_difficulty);
        // The new count is stored only when it is higher, and the player is only credited for
        // gains. Example: 2 stored, 5 earned, so 3 are added.
        if (_numPills > prevLevelPillsCount)
        {
            data.SetNumPillsInDifficulty(_difficulty, _numPills);
            var diff = _numPills - prevLevelPillsCount;
            
            // With _setTotalPills false, the gain goes to spendable pills only and totalPills is
            // left unchanged.
            if(_setTotalPills)
            {
                Player.GetInstance().totalPills += diff;
            }

			_player.pills += diff;
        }

        // The row is saved even when neither the difficulty nor the pill count changed.
        data.Save();
	}

    public int GetLevelPillsCount(string _levelID, UIDifficultySettings.Difficulty _difficulty)
    {
        var data = GetData(_levelID);
        if (data == null)
        {
            return 0;
        }
        return data.GetNumPillsInDifficulty(_difficulty);
    }

    /// <summary>
    /// PlayerPrefs.GetString returns an empty string for a missing key, so any stored string counts
    /// as completed.
    /// </summary>
    public bool LevelCompleted(string _levelID)
    {
        return PlayerPrefs.GetString(_levelID) != string.Empty;
    }

    /// <summary>
    /// -1 marks a level with no saved string; otherwise the stored difficulty is returned as its
    /// number.
    /// </summary>
    public int GetLevelCompletedDifficultyInt(string _levelID)
    {
        if (!LevelCompleted(_levelID))
        {
            return -1;
        }
        return (int)GetLevelCompletedDifficulty(_levelID);
    }

    public UIDifficultySettings.Difficulty GetLevelCompletedDifficulty(string _levelID)
    {
        var data = GetData(_levelID);
        if (data == null)
        {
            return UIDifficultySettings.Difficulty.Easy;
        }
        return data.difficulty;
    }

    /// <summary>
    /// Only the in-memory cache is cleared; the saved strings stay in PlayerPrefs and are reloaded
    /// by GetData.
    /// </summary>
    public void Reset()
    {
        rows.Clear();
    }
}
