/*
 * Emits copies of a template object (baseContent) that each fly from start to end, pooling
 * finished copies for reuse. Awake hides the template, registers the emitter with the controller
 * under id, and may take end from an anchor found by endAnchorID. Play takes copies from
 * availablePrefab, starts each one and counts it in emittersCount. When detaching, it reparents
 * itself under the controller's container. Each copy reports back through OnPosition, which
 * requeues it and decrements the count. The emitter returns to its original parent once the count
 * drops below one.
 */
using System;
using UnityEngine;

namespace UI
{
    public class UIAnimatedResource : MonoBehaviourAG
    {
        // Identity.
        public string id = "AR_";

        // On list of all UIAnimatedResources in controller.
        public bool autoregister = true;

        // Used for interpolation.
        public EaseType easeType;
        public float animationTime = 1f; // In seconds.

        // Start and end position.
        public Transform baseContent;
        public Transform start;
        public Transform end;

        // End position is taken from an anchor (if not specified explictly).
        public string endAnchorID;

        // Properties.
        public virtual Vector3 startPosition
        {
            // With no start transform the copies start from the world origin. endPosition behaves
            // the same way.
            get { return start == null ? Vector3.zero : start.position; }
            set
            {
                if (start != null)
                    start.position = value;
            }
        }

        public virtual Vector3 endPosition
        {
            get { return end == null ? Vector3.zero : end.position; }
            set
            {
                if (end != null)
                    end.position = value;
            }
        }

        // Parent.
        protected Transform initParent;

        // Prefab objects.
        protected System.Collections.Generic.Queue<UIAnimatedResourceContent> _unusedObjectsQueue = new System.Collections.Generic.Queue<UIAnimatedResourceContent>();

        // Utils.
        protected int emittersCount;
        /// <summary>
        /// Suffix for clone names; it only grows, so each clone of this emitter gets a distinct
        /// number.
        /// </summary>
        int _prefabCounter = 0;

        // Properties.
        protected UIAnimatedResourcesController controller { get { return MonoSingleton<UIAnimatedResourcesController>.GetInstance(); } }

        // -----------------------------------------------
        // Protected
        // -----------------------------------------------

        protected virtual void Awake()
        {
            Assert.IsAssigned(baseContent);
            // Hides the template itself. Only its clones are shown and animated.
            SetActive(false);

            // The controller stores emitters by id, so a later emitter with the same id replaces
            // this one.
            if (autoregister)
                controller.Register(this);

            // The anchor must already have registered itself, as UIResourceAnchor does in its
            // Awake. Otherwise end keeps its inspector value and a warning is logged.
            if (!string.IsNullOrEmpty(endAnchorID))
            {
                UIResourceAnchor anchor = controller.GetAnchor(endAnchorID);
                if (anchor != null)
                    end = anchor.transform;
                else
                    Debug.LogWarning("Unable to find anchor " + endAnchorID);
            }

            // Saved so that Detach can put the emitter back after a detached play.
            initParent = transform.parent;
        }

        protected virtual void Update()
        {

        }

        // -----------------------------------------------
        // Public
        // -----------------------------------------------

        public virtual void Play(int _numPrefabs, bool detachFromParent)
        {
            // Limits one call to between 1 and 20 copies: Play(50) emits 20 and Play(0) still
            // emits 1.
            _numPrefabs = Mathf.Clamp(_numPrefabs, 1, 20);
            for (int i = 0; i < _numPrefabs; i++)
            {
                UIAnimatedResourceContent prefab = availablePrefab;
                // A copy that could not be obtained is skipped and not counted, so it will never
                // report back through OnPosition.
                if (prefab == null)
                    continue;
                prefab.Play(this);
                emittersCount++;
            }

            // emittersCount also includes copies still flying from earlier calls, so a call whose
            // copies all failed can still reparent the emitter.
            if (emittersCount > 0 && detachFromParent)
                Attach();
        }

        public virtual void Play(int _numPrefabs)
        {
            Play(_numPrefabs, true);
        }

        public virtual void Play()
        {
            Play(1);
        }

        // -----------------------------------------------
        // Public: Helpers
        // -----------------------------------------------

        public override void SetActive(bool _active)
        {
            if (baseContent == null)
                return;
            baseContent.gameObject.SetActive(_active);
        }

        // -----------------------------------------------
        // Private
        // -----------------------------------------------

        protected virtual UIAnimatedResourceContent availablePrefab
        {
            get
            {
                if (baseContent == null)
                    throw new ArgumentNullException("baseContent");

                // Queued copies that were destroyed meanwhile compare equal to null under Unity's
                // overloaded equality, so the loop throws them away and keeps dequeuing.
                UIAnimatedResourceContent availablePrefab = null;

                // Pop from queue.
                while (_unusedObjectsQueue.Count > 0 && availablePrefab == null)
                    availablePrefab = _unusedObjectsQueue.Dequeue();

                if (availablePrefab == null)
                {
                    // The template has no UIAnimatedResourceContent, or cloning fails: the getter
                    // returns null and Play skips that copy.
                    GameObject cloneObj = Instantiate(baseContent.gameObject) as GameObject;
                    if (cloneObj == null)
                        return null;

                    availablePrefab = cloneObj.GetComponent<UIAnimatedResourceContent>();
                    if (availablePrefab == null)
                        return null;

                    availablePrefab.transform.parent = transform;
                    availablePrefab.localPosition = baseContent.localPosition;
                    // Removes Unity's "(Clone)" suffix and adds the counter, so clones of a
                    // template called Coin become "Coin - 0", "Coin - 1", and so on.
                    availablePrefab.name = availablePrefab.name.Replace("(Clone)", string.Empty) + " - " + _prefabCounter++;
                }

                return availablePrefab;
            }
        }

        // Prefab reached position.
        public void OnPosition(UIAnimatedResourceContent _prefab)
        {
            // Called by a copy once its fade-out has finished. The copy goes back to the pool, and
            // the emitter reattaches when no copies are left in flight.
            EnqueueUnusedPrefab(_prefab);
            emittersCount--;

            if (emittersCount < 1)
                Detach();
        }

        private void EnqueueUnusedPrefab(UIAnimatedResourceContent _prefab)
        {
            if (_prefab == null)
                return;

            // Push to queue.
            _unusedObjectsQueue.Enqueue(_prefab);
        }

        private void Attach()
        {
            controller.Attach(transform);
        }

        private void Detach()
        {
            transform.parent = initParent;
        }


        // -----------------------------------------------
        // Protected
        // -----------------------------------------------
        public override void Destroy()
        {
            base.Destroy();

            // Only pooled copies are destroyed here. A copy still flying is not in the queue.
            while (_unusedObjectsQueue.Count > 0)
            {
                UIAnimatedResourceContent prefab = _unusedObjectsQueue.Dequeue();
                if (prefab != null)
                    prefab.Destroy();
            }

            // Uses Unity's overloaded null check, so Destroy(gameObject) is skipped when this
            // component has already been destroyed.
            if (this != null)
                Destroy(gameObject);
        }
    }
}
