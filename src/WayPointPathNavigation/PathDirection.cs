using System.Collections.Generic;
using UnityEngine;

namespace WayPointPathNavigation
{
    /// <summary>
    /// Shows which way a hidden path runs: WaveLauncher adds it for an invisible path, and an arrow
    /// (prefab ResourceType.Other "PathDirection") walks the path from its start node to its end
    /// node, over and over, until the level's PathDirectionsController hides it.
    /// </summary>
    public class PathDirection : MonoBehaviourAG
    {
        public float speed = 0.5f;

        private int _pathID = -1;
        private List<Vector2> _route;
        private GameObject _arrow;
        private float _distance;
        private bool _hidden;

        public void UsePath(int _pathID)
        {
            this._pathID = _pathID;
        }

        /// <summary>
        /// The route is searched in Start, once the scene has handed its nodes to Path.
        /// </summary>
        private void Start()
        {
            if (_hidden)
                return;

            if (!PathDirectionsController.IsNull)
                PathDirectionsController.GetInstance().AddDirection(this);

            var container = Path.GetInstance().FindPath(_pathID);
            if (container == null || container.smoothNodesCount < 2)
            {
                Debug.Log("Error, no route for path direction " + _pathID);
                return;
            }
            _route = new List<Vector2>(container.smoothNodes);

            // Without the prefab ResourceManager logs the error and no arrow walks.
            _arrow = ResourceManager.GetInstance().GetObject(ResourceType.Other, "PathDirection", transform);
        }

        private void Update()
        {
            if (_arrow == null || _route == null)
                return;

            _distance += speed * Time.deltaTime;

            float distance = _distance;
            for (int i = 0; i < _route.Count - 1; i++)
            {
                Vector2 from = _route[i];
                Vector2 to = _route[i + 1];
                float length = Vector2.Distance(from, to);

                if (distance <= length)
                {
                    Vector2 point = from + (to - from) * ((length > 0f) ? distance / length : 0f);
                    _arrow.transform.position = new Vector3(point.x, point.y, _arrow.transform.position.z);
                    _arrow.transform.rotation = Quaternion.Euler(0f, 0f, Mathf.Atan2(to.y - from.y, to.x - from.x) * Mathf.Rad2Deg);
                    return;
                }
                distance -= length;
            }

            // Past the end node the arrow starts again from the start node.
            _distance = 0f;
        }

        public void Hide()
        {
            _hidden = true;
            _route = null;

            if (_arrow != null)
                Destroy(_arrow);
            _arrow = null;
        }
    }
}
