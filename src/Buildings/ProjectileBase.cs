/*
 * Moves a projectile toward an enemy and damages it on contact. Shoot resets the projectile to its
 * local origin, stores the target, damage and aim point, then starts movement. Update steps toward
 * the aim point each frame, and HitUnit applies damage when a ray-sphere test reports contact.
 * Deactivate clears the target, stops movement and hides the object, which Awake also hides at
 * start.
 */
using NewUnits;
using UnityEngine;

namespace Buildings {
    public class ProjectileBase : MonoBehaviourAG
    {
        // Projectile
        public GameObject projectile;
        public bool follow;
        public float speed = 1.0f;
        protected bool move;

        // Damage
        float _shootDamage;

        /// <summary>
        /// Aim point; set in Shoot and refreshed each frame only while follow is true.
        /// </summary>
        Vector2 _unitPosition;

        protected EnemyUnit unitToAttack { get; set; }

        /// <summary>
        /// Setters keep the existing z so only x and y change; with no projectile assigned, getters
        /// return zero and setters do nothing.
        /// </summary>
        public Vector2 projectilePosition
        {
            get { return projectile != null ? new Vector2(projectile.transform.position.x, projectile.transform.position.y) : Vector2.zero; }
            set
            {
                if (projectile != null)
                    projectile.transform.position = new Vector3(value.x, value.y, projectile.transform.position.z);
            }
        }

        public Vector2 projectileLocalPosition
        {
            get { return projectile != null ? new Vector2(projectile.transform.localPosition.x, projectile.transform.localPosition.y) : Vector2.zero; }
            set
            {
                if (projectile != null)
                    projectile.transform.localPosition = new Vector3(value.x, value.y, projectile.transform.localPosition.z);
            }
        }

        protected virtual void Awake()
        {
            Assert.IsAssigned(projectile);

            SetLayer(20);
            SetActive(false);
        }

        protected virtual void Update()
        {
            if (move)
            {
                // A target cleared mid-flight makes the projectile stop and hide instead of
                // moving.
                if (unitToAttack == null)
                {
                    Deactivate();
                    return;
                }

                if (follow)
                {
                    _unitPosition = unitToAttack.position.ToVector2();
                }

                // The ray direction runs from the position member toward the target, not from the
                // projectile's current position.
                Vector2 unitDirection = (_unitPosition - position.ToVector2()).normalized;
                // Step length is speed times frame time; for example, speed 1 at 0.02 s per frame
                // moves 0.02 units.
                Vector2 moveDirection = speed * (_unitPosition - projectilePosition).normalized * Time.deltaTime;

                Vector3 rayOrigin = projectilePosition;
                rayOrigin.z = 0;

                Vector3 projectileDirection = unitDirection;
                projectileDirection.z = 0;

                Vector3 unitPosition = unitToAttack.position;
                unitPosition.z = 0;

                Ray ray = new Ray(rayOrigin, projectileDirection);
                float dist = -1;
                // The sphere radius scales with time scale, for example 0.1 at timeScale 2.
                bool hit = ray.RaySphereIntersection(unitPosition, 0.05f * Time.timeScale, ref dist);

                // A hit needs the intersection within 0.01 along the ray; otherwise the projectile
                // advances one step.
                if (hit && dist < 0.01f)
                {
                    HitUnit();
                }
                else
                {
                    projectilePosition += moveDirection;
                }
            }
        }

        public override void SetActive(bool _active)
        {
            if (projectile == null)
                return;

            projectile.gameObject.SetActive(_active);
        }

        public virtual void Shoot(EnemyUnit _unitToAttack, float _damage)
        {
            if (_unitToAttack == null)
                return;

            // Every shot starts from the parent's origin, keeping the local z.
            projectileLocalPosition = Vector3.zero;
            unitToAttack = _unitToAttack;
            move = true;
            _shootDamage = _damage;
            _unitPosition = _unitToAttack.position;
            SetActive(true);
        }

        public virtual void Deactivate()
        {
            unitToAttack = null;
            move = false;
            projectileLocalPosition = Vector3.zero;
            SetActive(false);
        }

        protected virtual void HitUnit()
        {
            if (unitToAttack != null)
                unitToAttack.Hit(_shootDamage);

            // Deactivate runs even without a target, so the projectile always returns to its
            // hidden idle state.
            Deactivate();
        }
    }
}
