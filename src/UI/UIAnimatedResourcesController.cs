/*
 * Scene singleton that keeps two registries keyed by id, one for animated-resource emitters and
 * one for anchors. Both are filled by the objects' own Awake calls. Play looks up an emitter by id
 * and starts it. GetAnchor serves the end positions that emitters resolve in their Awake. Attach
 * reparents detached emitters under a shared container child. On destroy, every registered emitter
 * is destroyed too.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI
{
    /// <summary>
    /// Controller for UIAnimatedResources.
    /// Use this for getting access to resources in the project.
    /// </summary>
    public class UIAnimatedResourcesController : MonoSingleton<UIAnimatedResourcesController>
    {
        // Animated resources indexed by its id.
        protected Dictionary<string, UIAnimatedResource> resources = new Dictionary<string, UIAnimatedResource>();

        // Anchors.
        protected Dictionary<string, UIResourceAnchor> anchors = new Dictionary<string, UIResourceAnchor>();

        // Container of attachments.
        private Transform _container;
        /// <summary>
        /// Created on first use as a child named "Container", and created again if it has been
        /// destroyed.
        /// </summary>
        public Transform container
        {
            get
            {
                if (_container == null)
                {
                    _container = new GameObject("Container").transform;
                    _container.parent = transform;
                }
                return _container;
            }
        }

        // -----------------------------------------------
        // Public: Register
        // -----------------------------------------------

        public void Register(UIAnimatedResource _resource)
        {
            if (_resource == null)
                return;

            // A second resource with the same id replaces the first without any warning.
            resources[_resource.id] = _resource;
        }

        public void Register(UIResourceAnchor _anchor)
        {
            if (_anchor == null)
                return;

            Debug.Log("Register Anchor #" + _anchor.name);
            anchors[_anchor.id] = _anchor;
        }

        public UIResourceAnchor GetAnchor(string _id)
        {
            UIResourceAnchor anchor = null;
            // A null id makes Dictionary.TryGetValue throw ArgumentNullException instead of
            // logging.
            if (!anchors.TryGetValue(_id, out anchor))
            {
                Debug.LogWarning("Unable to find ResourceAnchor " + _id);
                return null;
            }
            return anchor;
        }

        // -----------------------------------------------
        // Public: Play
        // -----------------------------------------------

        public void Play(string _id, int _numCopies, bool _detachFromParent)
        {
            UIAnimatedResource resource = null;
            if (!resources.TryGetValue(_id, out resource))
            {
                Debug.LogWarning("Unable to find AnimatedResource " + _id);
                return;
            }

            resource.Play(_numCopies, _detachFromParent);
        }

        public void Play(string _id, bool _detachFromParent)
        {
            Play(_id, 1, _detachFromParent);
        }

        public void Play(string _id)
        {
            // Unlike UIAnimatedResource.Play(int), which detaches by default, this overload keeps
            // the emitter under its own parent.
            Play(_id, 1, false);
        }

        // -----------------------------------------------
        // Public
        // -----------------------------------------------

        // Attach resource (only if you paid attention
        // when calling any Play method that detach the
        // resource was set on true).
        public void Attach(Transform _resource)
        {
            if (_resource == null)
                return;

            // Called by an emitter during a detached play. The emitter returns to its own saved
            // parent when its copies finish.
            _resource.parent = container;
        }

        // -----------------------------------------------
        // Protected
        // -----------------------------------------------

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (resources != null)
            {
                // Only emitters still registered here are destroyed; one replaced by a later
                // registration with the same id is not.
                foreach (UIAnimatedResource animatedResource in resources.Values)
                {
                    if (animatedResource != null)
                        animatedResource.Destroy();
                }
            }
        }
    }
}
