using System.Collections.Generic;

namespace WayPointPathNavigation
{
    /// <summary>
    /// The level's switch for the direction arrows of its hidden paths; WaveLauncher hides them
    /// all once the first wave is launched.
    /// </summary>
    public class PathDirectionsController : MonoSingleton<PathDirectionsController>
    {
        private List<PathDirection> _directions = new List<PathDirection>();

        public void AddDirection(PathDirection _direction)
        {
            if (_direction != null && !_directions.Contains(_direction))
                _directions.Add(_direction);
        }

        public void HideDirections()
        {
            foreach (PathDirection direction in _directions)
            {
                if (direction != null)
                    direction.Hide();
            }
            _directions.Clear();
        }
    }
}
