using UnityEngine;

namespace UI.AboutLevel
{
    /// <summary>
    /// Row which is available in restrictions container
    /// </summary>
    public class UIGameRestrictionRow : MonoBehaviourAG
    {
        #region FIELDS

        /// <summary>
        /// Row title
        /// </summary>
        public tk2dTextMesh title;

        /// <summary>
        /// Row delimiter
        /// </summary>
        public tk2dSprite line;

        /// <summary>
        /// Center in local space
        /// </summary>
        public Vector2 localCenter;

        /// <summary>
        /// Check this value before using Center property
        /// </summary>
        public Vector2 extents = Vector2.one;

        /// <summary>
        /// Center in world space
        /// </summary>
        public Vector3 center
        {
            get
            {
                // The world center is the row's position plus the local offset; z is taken from
                // the position.
                return position + localCenter.ToVector3();
            }
        }

        protected BELRIVEXLocalization localization
        {
            get { return BELRIVEXLocalization.GetInstance(); }
        }

        #endregion // FIELDS
        #region METHODS
        void Awake()
        {
            Assert.IsAssigned(title);
        }

        /// <summary>
        /// Sets row title
        /// </summary>
        /// <param name="_localizationID">Localization id</param>
        public void SetTitle(string _localizationID)
        {
            if (title == null)
                return;

            title.text = localization.GetValue(_localizationID);
        }

        /// <summary>
        /// Sets row delimiter visibility
        /// </summary>
        /// <param name="_active">Delimiter active</param>
        public void SetLineActive(bool _active)
        {
            if (line == null)
                return;
            line.SetActive(_active);
        }
        #endregion // METHODS
    }
}
