/*
 * Animates one emitted copy along a randomized cubic Bezier curve from its emitter's start
 * position to its end position. Play copies the emitter's settings, picks a random duration and
 * two random control points, then fades the copy in. Only when the fade-in ends does active turn
 * true and Update begin moving it. At the end of the path, _OnPosition raises the OnPosition
 * action and fades the copy out. Only after that does the copy report to its emitter, which puts
 * it back into the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    public class UIAnimatedResourceContent : MonoBehaviourAG
    {
        // Animation cache.
        public Vector2 startPosition { get; private set; }
        public Vector2 endPosition { get; private set; }
        /// <summary>
        /// True only while the copy moves along the curve, not during its fades, so Update does
        /// nothing while the copy is fading.
        /// </summary>
        public bool active { get; private set; }

        public EaseType easeType { get; private set; }
        public float animationTime { get; private set; }

        // Callback.
        public Action OnPosition;

        /// <summary>
        /// Runs from 0 to 1 over animationTime seconds.
        /// </summary>
        private float _interpolationTimer;
        private Vector2 _cp0; // Control point 0
        private Vector2 _cp1; // Control point 1

        private Vector3 _initPos;

        // Parent.
        public UIAnimatedResource parent { get; private set; }

        // Cached objects (avoid get component griding).
        List<object> _cachedObjects = new List<object>();

        // -----------------------------------------------
        // Protected: Unity
        // -----------------------------------------------

        protected virtual void Awake()
        {
            // Records the z depth that Update keeps for every point on the curve.
            _initPos = position;
            _cachedObjects.AddRange(GetComponentsInChildren<tk2dBaseSprite>());
            // Built once, so SetAlpha does not search the children on every fade step.
            _cachedObjects.AddRange(GetComponentsInChildren<tk2dTextMesh>());
        }

        protected virtual void Update()
        {
            Debug.DrawLine(startPosition, endPosition);

            if (!active)
                return;

            if (_interpolationTimer < 1f)
            {
                // The timer advances by deltaTime divided by the duration: at 60 fps with
                // animationTime 0.5, that is about 0.033 per frame, reaching 1 after about 30
                // frames.
                _interpolationTimer += Time.deltaTime * (1f / animationTime);
                Vector3 newPos = BezierInterpolate(startPosition, endPosition, _cp0, _cp1, Ease.EaseProcess(_interpolationTimer, easeType));
                newPos.z = _initPos.z; // Keep right z depth.
                position = newPos;
            }
            else
            {
                _OnPosition();
                active = false;
            }
        }

        // -----------------------------------------------
        // Public
        // -----------------------------------------------

        public void Play(UIAnimatedResource _parent)
        {
            // A copy that is already moving ignores further Play calls.
            if (_parent == null || active)
                return;

            parent = _parent;
            startPosition = _parent.startPosition;
            endPosition = _parent.endPosition;
            easeType = _parent.easeType;
            position = _parent.position;
            // Shortens the emitter's time by a random 0–50%: an emitter time of 1 s gives between
            // 0.5 and 1 s.
            animationTime = _parent.animationTime - _parent.animationTime * UnityEngine.Random.Range(0f, 0.5f);

            _interpolationTimer = 0f;

            // The control points are pushed sideways from each end, 0.1–0.7 units to a random
            // side. For a start of (0,0) and an end of (0,2), dir is (0,-1) and perp is (-1,0), so
            // cp0 lies on the x axis within 0.7 of the origin.
            Vector2 dir = (startPosition - endPosition).normalized;
            Vector2 perp = new Vector2(dir.y, -dir.x);
            _cp0 = startPosition + perp * UnityEngine.Random.Range(0.1f, 0.7f) * Mathf.Sign(UnityEngine.Random.Range(-1f, 1f));
            _cp1 = endPosition + perp * UnityEngine.Random.Range(0.1f, 0.7f) * Mathf.Sign(UnityEngine.Random.Range(-1f, 1f));

            SetActive(true);
            // Fades in over 0.2 s, and motion begins only when the fade finishes.
            MonoSingletonPersistent<Ease>.GetInstance().Alpha(0f, 1f, 0.2f, EaseType.In, SetAlpha, () =>
            {
                // The copy may be destroyed before the tween ends, so the callback checks Unity's
                // null before touching it.
                if (this == null)
                    return;
                active = true;
            });
        }

        public void SetAlpha(float _a)
        {
            if (_cachedObjects == null)
                return;

            for (int i = 0; i < _cachedObjects.Count; i++)
            {
                object obj = _cachedObjects[i];
                if (obj == null)
                    continue;

                // Only entries that are tk2dSprite or tk2dTextMesh get the alpha. Other
                // tk2dBaseSprite kinds in the list are passed over.
                tk2dSprite sprite = obj as tk2dSprite;
                if (sprite != null)
                    sprite.SetAlpha(_a);
                else
                {
                    tk2dTextMesh textMesh = obj as tk2dTextMesh;
                    if (textMesh != null)
                        textMesh.SetAlpha(_a);
                }
            }
        }

        // -----------------------------------------------
        // Protected
        // -----------------------------------------------

        private void _OnPosition()
        {
            if (OnPosition != null)
                OnPosition();

            // Until this fade-out ends, the copy is not back in the emitter's queue, so it cannot
            // be handed out while still visible.
            MonoSingletonPersistent<Ease>.GetInstance().Alpha(1f, 0f, 0.2f, EaseType.Out, SetAlpha, () => {
                if (this == null)
                    return;
                active = false;
                SetActive(false);
                if (parent != null)
                    parent.OnPosition(this);
            });
        }

        /// <summary>
        /// Cubic Bezier by repeated linear interpolation, with p0 and p1 as the endpoints and c0
        /// and c1 as the control points. A fraction of 0 gives p0, 1 gives p1, and 0.5 gives (p0 +
        /// 3c0 + 3c1 + p1) / 8.
        /// </summary>
        private Vector3 BezierInterpolate(Vector3 p0, Vector3 p1, Vector3 c0, Vector3 c1, float fraction)
        {
            Vector3 a = Vector3.Lerp(p0, c0, fraction);
            Vector3 b = Vector3.Lerp(c0, c1, fraction);
            Vector3 c = Vector3.Lerp(c1, p1, fraction);

            Vector3 d = Vector3.Lerp(a, b, fraction);
            Vector3 e = Vector3.Lerp(b, c, fraction);

            return Vector3.Lerp(d, e, fraction);
        }
    }
}
