/*
 * Abstract per-level wave configuration kept as a scene singleton. On Awake it sets defaults for
 * score, diamonds, wave price and hero panel side, then calls the subclass's SetupLevel and
 * SetupWaves, and outside the menu also SetupSound and SetupHelp, before turning the level's
 * restrictions into static building stop flags. Subclasses register waves through AddNewWave,
 * which numbers each wave, links it to the previously added one and tallies unit types into
 * availableUnits. GetInstance can replace the scene's component with the subclass named in
 * SetConfigDifficulty, so that call has to happen before GetInstance first finds no instance. The
 * first wave, last wave and last unit time are computed on first read and then cached.
 */
using UI.AboutLevel;
using UI.Help;
using UI.Heroes;
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using NewUnits;
using UnityEngine;
using Buildings;

namespace Waves
{
    //==================================
    // Main classes
    //==================================

    public abstract class WaveConfig : MonoConfigBase<WaveData, WaveConfig>
    {
        //==================================
        // Variables
        //==================================

        private int _waveIdCounter;
        /// <summary>
        /// Holds the already scaled value written by the priceForNextWave setter, not the raw
        /// number a subclass assigns.
        /// </summary>
        private int _priceForNextWave;

        public float preloadCoef = 0.25f;
        public int recommendedPillForLevel;

        /// <summary>
        /// Static, so it outlives any one config component; only GetInstance reads it, when it
        /// creates the replacement subclass.
        /// </summary>
        private static string _levelConfigName;
        private static UIDifficultySettings.Difficulty _difficulty;

        /// <summary>
        /// Tail of the chain of added waves; the next wave added takes it as its parentWave.
        /// </summary>
        private WaveData _lastAddedWave;

        //==================================
        // Accessors
        //==================================

        // Type name
        public string name
        {
            // Hides the Unity object name with the runtime subclass name, so it reports the
            // concrete level config type, not the GameObject's name.
            get { return type.Name; }
        }

        // Level name static
        public string levelName { get; private set; }

        // Level localization ID
        public string levelNameLocalized { get; private set; }

        // Units count in next wave
        public int priceForNextWave {
            get{
                return _priceForNextWave;
            }
            protected set{
                // Scales and truncates, e.g. 25 becomes 33 (33.75 cut down); assigning the
                // getter's result back scales it a second time.
                _priceForNextWave = (int)(value * 1.35f);
            }
        }

        // Available Units
        public Dictionary<string, int> availableUnits { get; private set; }

        // Restricions
        public GameRestrictionsContainer levelRestrictions { get; private set;}

        // Difficulty
        public UIDifficultySettings.Difficulty difficulty { get; private set;}

        // HeroPanel Orientation
        public UI.Heroes.HeroPanel.Orientation heroPanelOrientation { get; private set; }


        //==================================
        // Setter methods
        //==================================
        public static WaveConfig GetInstance()
        {
            if( instance == null )
            {
                // Picks up whichever WaveConfig component is loaded in the scene, as the base
                // type.
                instance = GameObject.FindObjectOfType( typeof( WaveConfig ) ) as WaveConfig;
                if( instance != null && string.IsNullOrEmpty( _levelConfigName ) == false )
                {
                    Type _configType = Type.GetType( _levelConfigName );
                    // The named subclass is added to the same GameObject; if that object is
                    // active, Unity runs the new component's Awake here, before difficulty is
                    // assigned below.
                    WaveConfig _newConfig = instance.gameObject.AddComponent( _configType ) as WaveConfig;
                    if( _newConfig != null )
                    {
                        // Removes only the component that was found first; the GameObject and the
                        // new config stay.
                        GameObject.DestroyImmediate( instance );
                        instance = _newConfig;
                        instance.difficulty = _difficulty;
                    }
                }
            }

            return instance;
        }

        public static void SetConfigDifficulty( string levelConfigName, UIDifficultySettings.Difficulty difficulty )
        {
            // An empty name is ignored, so the previously stored name and difficulty remain in
            // effect.
            if( string.IsNullOrEmpty( levelConfigName ) )
                return;

            _difficulty = difficulty;
            _levelConfigName = levelConfigName;
        }

        //==================================
        // Internal Accessors
        //==================================

        protected HelpController helpController
        {
            get { return HelpController.GetInstance(); }
        }

        protected BELRIVEXLocalization localization
        {
            get { return (BELRIVEXLocalization)Localization.GetInstance(); }
        }

        protected SoundEffects.SoundManager sound
        {
            get { return SoundEffects.SoundManager.GetInstance(); }
        }


        static Func<WaveData, float> tw;
        static Func<WaveData, float> tx;
        static Func<UnitData, float> ty;

        //==================================
        // Helper Accessors
        //==================================

        // System.Type 
        public Type type
        {
            get { return this.GetType(); }
        }

        //==================================
        // Score data
        //==================================
        public int[] scores { get; private set; }
        public Tuple<int,int> diamondsRange { get; private set; }

        // Singleton 
        protected Player player = Singleton<Player>.GetInstance();

        //==================================
        // Waves
        //==================================

        // List with all waves
        public List<WaveData> waves
        {
            get { return config; }
        }

        public int numWaves
        {
            // Reports 0 instead of failing when the wave list was never created.
            get { return config == null ? 0 : config.Count; }
        }

        // Random diamonds for level
        public int randomDiamonds {
            get{ 
                if( diamondsRange == null )
                    return 0;
                // Unity's integer Range excludes the upper bound, so the default range of 0 and
                // 100 gives 0 to 99.
                return UnityEngine.Random.Range( diamondsRange.Item1, diamondsRange.Item2 );
            }
        }

        // Should be used differently
        public WaveData firstWave
        {
            get {
                if (waves == null)
                    return null;
                if (_firstWave == null)
                {
                    // Cached on first read, so waves added after this point are not considered.
                    _firstWave = waves.MinBy(_wave => _wave.time);
                }
                return _firstWave;
            }
        }
        private WaveData _firstWave = null;

        // Used to check if we lost
        public WaveData lastWave
        {
            get 
            {
                if (waves == null)
                    return null;
                if (_lastWave == null)
                {
                    // Same caching as firstWave; the wave with the greatest time is fixed once
                    // this is first read.
                    _lastWave = waves.MaxBy(_wave => _wave.time);
                }
                return _lastWave;
            }
        }
        private WaveData _lastWave = null;

        // Used to check when the logical gap ends
        // Gap between last wave end and last started unit lifetime end
        // Only after this gap we can perform win/lose checks
        private float _lastWaveTimeWithLastUnitSpawnTime = -1;
        public float lastWaveTimeWithLastUnitSpawnTime
        {
            get{
                // -1 marks "not computed yet"; once a value of zero or more is stored it is never
                // recomputed.
                if( _lastWaveTimeWithLastUnitSpawnTime < 0 ) {
                    // Takes the largest unit time inside the last wave, the spawn moment the
                    // win/lose gap is measured from.
                    UnitData lastUniDataInLastWave = lastWave.units.MaxBy( _unit => _unit.time );
                    _lastWaveTimeWithLastUnitSpawnTime = lastUniDataInLastWave.time;
                }
                return _lastWaveTimeWithLastUnitSpawnTime;
            }
        }
        public float lastWaveTime
        {
            get
            {
                if (lastWave == null)
                    return 0;

                return lastWave.time;
            }
        }
        //==================================
        // Awake
        //==================================

        void Awake()
        {
            // Created before SetupLevel so subclass AddRestriction calls have a container;
            // RestrictBuildings reads it afterwards.
            levelRestrictions = new GameRestrictionsContainer();

            //avoids calling functions twice
            SetScore( new int[]{ 18 , 10 , 2 } );
            SetDiamonds( 0, 100 );
            // Goes through the scaling setter and is stored as 33.
            priceForNextWave = 25;
            SetHeroPanelOritentation( HeroPanel.Orientation.Left );

            SetupLevel ();
            SetupWaves ();

            // The menu scene gets no level music or tutorial steps.
            if(!GameController.isInMenu){
                SetupSound ();
                SetupHelp ();
            }
            RestrictBuildings();
            // Reset only after SetupWaves has numbered its waves, so a wave added after Awake
            // starts again from id 0.
            _waveIdCounter = 0;
        }

        void Start()
        {
            
        }

        // Wave tooling

        public List<WaveData> GetWavesForPath( int _index )
        {
            // A wave qualifies if at least one of its units uses the given path index; FindAll
            // already returns a new list.
            return config.FindAll( delegate(WaveData wave){
                foreach( UnitData _data in wave.units){
                    if( _data.pathIndex == _index )
                        return true;
                }
                return false;
            } ).ToList();
        }
            
        // Adding all waves to a List
        [Obsolete("Deprecated, use function AddNewWave!!")]
        protected WaveData AddWave( WaveData _data )
        {
            // Unlike AddNewWave, this has no null check and does not call
            // SetAllUnitsPathIndexAtTime.
            _data.id = _waveIdCounter++;
            _data.parentWave = _lastAddedWave;
            _lastAddedWave = _data;
            ProcessWaveData( _data );
            config.Add( _data );
            return _data;
        }

        protected WaveData AddNewWave( WaveData _data ) 
        {
            // A null wave returns at once without using an id or changing the chain.
            if( _data == null )
                return _data;
            
            _data.id = _waveIdCounter++;
            _data.parentWave = _lastAddedWave;
            // Runs before the wave becomes the chain tail and before its units are counted.
            _data.SetAllUnitsPathIndexAtTime();
            _lastAddedWave = _data;
            ProcessWaveData(_data);

            config.Add(_data);
            return _data;
        }

        //==================================
        // Restrictions
        //==================================
        protected void AddRestriction( GameRestriction _restriction )
        {
            // Restrictions added before Awake creates the container are dropped silently.
            if (levelRestrictions == null)
                return;
            levelRestrictions.AddRow( _restriction );
        }

        //==================================
        // Setup level data methods
        //==================================

        // Send level score
        protected void SetScore( params int[] _score )
        {
            scores = _score;
        }
        protected void SetDiamonds( int _min, int _max)
        {
            diamondsRange = new Tuple<int, int>(_min , _max);
        }

        // Setup level tutor
        protected virtual void SetupHelp()
        {
            helpController.ResetSteps();
        }

        // Setup level music theme
        protected virtual void SetupSound()
        {
        }

        //
        // local messages
        //
        protected void SetLevelNameLocalized( string _localizationID )
        {
            // Resolves the ID to text once; a later language change does not update this stored
            // string.
            levelNameLocalized = localization.GetValue( _localizationID, null );
        }
        //
        // static level messages
        //
        public void SetLevelName( string _levelName)
        {
            levelName = _levelName;
        }

        public void SetHeroPanelOritentation( HeroPanel.Orientation orientation ) {
            heroPanelOrientation = orientation;
        }

        //==================================
        // Create current waves sequence
        //==================================

        // Getting all Avaliable units in config
        private void ProcessWaveData( WaveData wave )
        {
            if( availableUnits == null )
                availableUnits = new Dictionary<string, int>();

            foreach( UnitData _unitdata in wave.units )
            {
                // The first unit of a type adds 0 and each later one adds 1, so the value is
                // occurrences minus one: three units of one type give 2.
                string _unitType = _unitdata.unitType.ToString();
                if( availableUnits.ContainsKey( _unitType ) )
                {
                    int _amount = availableUnits[ _unitType ];
                    _amount++;
                    availableUnits[ _unitType ] = _amount;
                }else{
                    availableUnits.Add( _unitType, 0 );
                }
            }
        }

        private void RestrictBuildings()
        {
            if (levelRestrictions == null)
                return;
            if (GameController.isInMenu)
                return;

            // The flags are static and outlive a level, so they are cleared first to keep an
            // earlier level's bans from carrying over.
            Buildings.OxygenBuilding.stopBuilding = false;
            Buildings.BloodElevator.stopBuilding = false;
            Buildings.ShootingBuilding.stopBuilding = false;
            Buildings.ArtilleryBuilding.stopBuilding = false;
            Buildings.VitamineBuilding.stopBuilding = false;

            List<GameRestriction.Type>  _buildingRestrictions = levelRestrictions.GetBuildingsRestriction();
            if (_buildingRestrictions == null)
                return;

            // Restriction types that are not building bans fall through to default and have no
            // effect here.
            foreach(GameRestriction.Type _type in _buildingRestrictions)
            {
                switch (_type)
                {
                    case GameRestriction.Type.NoOxygenBuilding:
                        Buildings.OxygenBuilding.stopBuilding = true;
                        break;
                    case GameRestriction.Type.NoBloodElevator:
                        Buildings.BloodElevator.stopBuilding = true;
                        break;
                    case GameRestriction.Type.NoShootingBuilding:
                        Buildings.ShootingBuilding.stopBuilding = true;
                        break;
                    case GameRestriction.Type.NoArtileryBuilding:
                        Buildings.ArtilleryBuilding.stopBuilding = true;
                        break;
                    case GameRestriction.Type.NoVitamineBuilding:
                        Buildings.VitamineBuilding.stopBuilding = true;
                        break;
                    default: break;
                }
            }
        }


        #region level setup methods

        // Create sample level
        protected abstract void SetupLevel( );

        // Setup level waves
        protected abstract void SetupWaves( );
        
        #endregion
    }

}
