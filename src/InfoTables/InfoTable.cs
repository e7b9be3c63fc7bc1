/*
 * A floating tooltip that shows a title, a description and content rows, placed next to an
 * InfoContainer. Show positions the table by the container's anchor and then fills it through the
 * base class. Each OnAdd hook lays out text rows or icons using shared cursors: a vertical cursor
 * that moves down per text row, and a horizontal cursor that moves right per icon. A run of icons
 * forms one row, whose height is added only when the next text row starts. RecalcOffsets resets
 * all the cursors; it runs on start, on each data update and whenever the description changes.
 */
using UnityEngine;
using Controls;
using Buildings;
using Bonuses;

namespace InfoTables
{
    public class InfoTable : InfoTableBase
    {
        /// <summary>
        /// Starting vertical offset for content; RecalcOffsets subtracts the description height and
        /// row padding from it.
        /// </summary>
        const float _marginFromTop = -0.07790869f;
        public tk2dTextMesh title;
        public tk2dTextMesh description;
        public tk2dSlicedSprite background;
        public Transform columnsContainer;
        /// <summary>
        /// Background size captured in Start, restored whenever the description fits without
        /// growing the background.
        /// </summary>
        Vector2 initDimensions;

        /// <summary>
        /// x is the gap between icons in a row, y the gap between text rows.
        /// </summary>
        Vector2 _padding = new Vector2(0.02f, 0.003f);
        public string currentText;

        public bool shown { get; set; }
        public float height
        {
            get { return background.size.y; }
        }

        /// <summary>
        /// Vertical layout cursor in the container's local space; it goes more negative as rows are
        /// added.
        /// </summary>
        float _contentOffset = 0;
        /// <summary>
        /// Horizontal cursor for icons in the current row, reset by each text row.
        /// </summary>
        float _iconContentOffset = 0;
        string _oldText;
        Transform _oldParent = null;
        /// <summary>
        /// Pending icon-row state: the first icon of a run records its negative height, and
        /// AddColumn applies it before placing the next text row.
        /// </summary>
        bool _lastWereIconAdded = false;
        float _lastAddedIconSize = 0;

        #region Unity
        private void Awake()
        {
            Assert.IsAssigned(background);
            Assert.IsAssigned(title);
            Assert.IsAssigned(description);
            Assert.IsAssigned(columnsContainer);
        }

        private void Start()
        {
            SetActive(false);
            // Captured before RecalcOffsets, which may stretch the background.
            this.initDimensions = this.background.dimensions;
            RecalcOffsets();
        }
        #endregion

        public override void SetActive(bool _active)
        {
            // Resets scale on every activation change, so a scale applied elsewhere does not carry
            // into the next show.
            localScale = Vector3.one;
            base.SetActive(_active);
        }

        /// <summary>
        /// A null container returns silently, while null content is logged. The table is activated
        /// before positioning, so its size is read while it is active.
        /// </summary>
        public void Show(InfoContainer _container, InfoTableContent _tableContent)
        {
            if(_container == null) {
                return;
            }
            if(_tableContent == null) {
                Debug.Log("Error, unable to show null content in table!");
                return;
            }
            SetActive(true);
            _oldParent = transform.parent;
            // The -1.6 z is passed as the size's z, which the anchor offsets add to the
            // container's z.
            position = GetInfoTablePositionWithContainer(_container, new Vector3(size.x, size.y, -1.6f));
            FillWithData(_tableContent);
            shown = true;
        }

        public void Hide()
        {
            if(!shown) {
                return;
            }
            // Restores the parent recorded in Show.
            transform.parent = _oldParent;
            SetActive(false);
            shown = false;
        }

        /// <summary>
        /// Builds the four corners from the background's rendered bounds and returns true as soon
        /// as one falls outside the main camera's 0 to 1 viewport. For a LowerRight container at
        /// (5,0) with a 2x1 table, the corners are (3,1), (5,1), (3,0) and (5,0).
        /// </summary>
        public bool IsOutOfScreen(InfoContainer _container)
        {
            if(background == null) {
                return false;
            }
            Vector3 size = background.renderer.bounds.size;
            Vector3 pos = GetInfoTablePositionWithContainer(_container, size);
            Vector3[] points = new Vector3[] { 
                pos, 
                pos + new Vector3(size.x, 0, 0), 
                pos + new Vector3(0, -size.y, 0), 
                pos + new Vector3(size.x, -size.y, 0)
            };
            foreach(var point in points) {
                Vector3 vpPoint = Camera.main.WorldToViewportPoint(point);
                if(vpPoint.x >= 0 && vpPoint.x <= 1 &&
                    vpPoint.y >= 0 && vpPoint.y <= 1) {
                    continue;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the table's upper-left corner, since corners extend +x and -y from it. Upper
        /// anchors keep the container's y and lower anchors raise it by the height. Right anchors
        /// shift left by the full width and centre anchors by half of it; left anchors do not
        /// shift.
        /// </summary>
        Vector3 GetInfoTablePositionWithContainer(InfoContainer _infoContainer, Vector3 _infoTableSize)
        {
            Vector3 pos = _infoContainer.transform.position;
            Vector3 posWithOffset = pos;
            switch(_infoContainer.anchor) {
                case InfoContainer.Anchor.UpperLeft:
                    posWithOffset = pos + new Vector3(0, 0, _infoTableSize.z);
                    break;
                case InfoContainer.Anchor.UpperRight:
                    posWithOffset = pos + new Vector3(-_infoTableSize.x, 0, _infoTableSize.z);
                    break;
                case InfoContainer.Anchor.UpperCenter:
                    // Centre anchors shift by half the x size.
                    posWithOffset = pos + new Vector3(-_infoTableSize.x * 0.5f, 0, _infoTableSize.z);
                    break;
                case InfoContainer.Anchor.LowerLeft:
                    posWithOffset = pos + new Vector3(0, _infoTableSize.y, _infoTableSize.z);
                    break;
                case InfoContainer.Anchor.LowerRight:
                    posWithOffset = pos + new Vector3(-_infoTableSize.x, _infoTableSize.y, _infoTableSize.z);
                    break;
                case InfoContainer.Anchor.LowerCenter:
                    posWithOffset = pos + new Vector3(-_infoTableSize.x * 0.5f, _infoTableSize.y, _infoTableSize.z);
                    break;
            }
            return posWithOffset;
        }

        /// <summary>
        /// Puts the content cursor below the description and grows the background when the
        /// description is taller. With a height of 1 and a description 1.05 tall, bgHeight is 1.2,
        /// so dimensions.y is multiplied by 1.2. Otherwise the initial dimensions are restored.
        /// </summary>
        void RecalcOffsets()
        {
            float descHeight = 0f;
            // An empty description takes no space, so content starts right at the top margin.
            if(this.description.text != string.Empty) {
                descHeight = description.size.y;
            }
            _contentOffset = _marginFromTop - descHeight - _padding.y;
            _iconContentOffset = 0;
            _lastAddedIconSize = 0;
            _lastWereIconAdded = false;

            float bgHeight = this.description.size.y + 0.15f;    
            float bgMul = bgHeight/this.height;
            if(bgHeight > height) {
                Vector2 bgDims = this.background.dimensions;
                bgDims.y *= bgMul;
                this.background.dimensions = bgDims;
            }
            else {
                this.background.dimensions = initDimensions;
            }
        }

        /// <summary>
        /// Icons are placed left to right on the current row without moving the vertical cursor, so
        /// consecutive icons share one line. The x cursor moves by the icon width in unscaled units
        /// plus the gap. Only the first icon of a run records a height: for size.y 0.1 and
        /// inverseScale.y 1, _lastAddedIconSize becomes -0.085.
        /// </summary>
        void AddIconizedColumn(string _iconPrefab, object _value)
        {
            InfoTableIcon icon = ResourceManager.GetInstance().GetObject<InfoTableIcon>(ResourceType.Icons, _iconPrefab, columnsContainer);
            if(icon == null) {
                Debug.Log("Error, unable to AddColumnWithIcon " + _iconPrefab);
                return;
            }
            icon.text.text = _value.ToString();
            icon.text.Commit();
            icon.localPosition = new Vector3(_iconContentOffset, _contentOffset, 0);
            icon.localScale = iconizedColumnScale;
            _iconContentOffset += icon.size.x * inverseScale.x + _padding.x;

            if(!_lastWereIconAdded) { 
                _lastAddedIconSize -= icon.size.y * inverseScale.y - 0.015f;
                _lastWereIconAdded = true;
            }
        }

        /// <summary>
        /// Adds a text row, then a blank icon just right of it at the same height. This does not
        /// touch the icon-run state, so the vertical cursor has already moved past this row.
        /// </summary>
        void AddColumnWithIcon(string _key, string _localizedKey, string _value, string _iconPrefab)
        {
            tk2dTextMesh column = AddColumn(_key, _localizedKey, _value);
            if (column == null) {
                return;
            }
            InfoTableIcon icon = ResourceManager.GetInstance().GetObject<InfoTableIcon>(ResourceType.Icons, _iconPrefab, columnsContainer);
            if(icon == null) {
                Debug.Log("Error, unable to AddColumnWithIcon " + _iconPrefab);
                return;
            }
            icon.text.text = string.Empty;
            icon.text.Commit();
            icon.localPosition = new Vector3(column.transform.localPosition.x + column.size.x + 0.005f, column.transform.localPosition.y, 0);
            icon.localScale = Vector3.one;
            column.localScale = Vector3.one;
        }

        /// <summary>
        /// Clones the description mesh as a template, so rows share its font and style. The label
        /// uses the localized key, or the raw key when that is null. Afterwards the cursor moves
        /// down by the text height plus padding, and icon placement starts again at x 0.
        /// </summary>
        tk2dTextMesh AddColumn(string _key, string _localizedKey, string _value)
        {
            GameObject columnObject = Instantiate(description.gameObject) as GameObject;
            if (columnObject == null) {
                Debug.Log("Error, unable to instantiate new column!");
                return null;
            }
            columnObject.name = _key;
            Transform columnTransform = columnObject.transform;
            tk2dTextMesh columnText = columnObject.GetComponent<tk2dTextMesh>();
            if (columnText == null) {
                Debug.Log("Error, instantiated object doesnt contain tk2dTextMesh!");
                return null;
            }

            // Applies any pending icon-row height before placing text, so the text starts below
            // the icons and not over them.
            if(_lastWereIconAdded) {
                _contentOffset += _lastAddedIconSize;
                _lastAddedIconSize = 0;
                _lastWereIconAdded = false;
            }

            columnTransform.parent = columnsContainer;
            columnTransform.localPosition = new Vector3(0, _contentOffset, 0);
            columnTransform.localScale = Vector3.one;
            string text = string.Empty;
            if (_localizedKey == null) {
                text = _key + ": " + _value;
            }
            else {
                text = _localizedKey + ": " + _value;
            }
            columnText.text = text;
            columnText.Commit();
            _contentOffset -= columnText.size.y + _padding.y;
            _iconContentOffset = 0;
            return columnText;
        }

        protected override void OnAddAttackIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_AttackIcon", info.finalValue);
        }

        protected override void OnAddDefenseIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_DefenseIcon", info.finalValue);
        }

        protected override void OnAddHealthIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_HealthIcon", info.finalValue);
        }

        protected override void OnAddRangeIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_RangeIcon", info.finalValue);
        }

        protected override void OnAddSpeedIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_SpeedIcon", info.finalValue);
        }

        protected override void OnAddOxygenIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_OxygenIcon", info.finalValue);
        }

        protected override void OnAddSlowdownIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_SlowdownIcon", info.finalValue);
        }

        /// <summary>
        /// This class does not override OnAddPriceIcon, so price items reach the empty base method
        /// and add nothing.
        /// </summary>
        protected override void OnAddCriticalAttackIcon(InfoTableItem info)
        {
            AddIconizedColumn("IT_CriticalAttackIcon", info.finalValue);
        }

        /// <summary>
        /// Routes by raw key. The title and description fill their fixed meshes; the three
        /// oxygen-related keys get a text row with an oxygen icon; anything else becomes a plain
        /// text row.
        /// </summary>
        protected override void OnAddUnknownIcon(InfoTableItem info)
        {
            string value = info.localizedValue.ToString();
            switch(info.key) {
                case "title":
                    title.text = value;
                    break;
                case "description":
                    description.text = value;
                    // The description height changes the content start and the background size, so
                    // the cursors are reset.
                    RecalcOffsets();
                    break;
                case "oxygen_production":
                case "oxygen_sale_price":
                case "platform_unlock_price":
                    AddColumnWithIcon(info.key, info.localizedKey, value, "IT_OxygenIcon");
                    break;
                default:
                    AddColumn(info.key, info.localizedKey, value);
                    break;
            }
        }

        /// <summary>
        /// Clears all generated rows before a refill and resets the cursors; Unity's Destroy
        /// removes the objects at the end of the frame.
        /// </summary>
        protected override void OnDataUpdated()
        {
            if(columnsContainer == null) {
                return;
            }
            foreach(Transform child in columnsContainer) {
                if(child != null) {
                    Destroy(child.gameObject);
                }
            }
            RecalcOffsets();
        }
    }
}
