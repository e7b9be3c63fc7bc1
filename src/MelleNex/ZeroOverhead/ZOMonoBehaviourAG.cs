/*
 * Base for behaviours whose per-frame methods are called by a ZeroOverheadUpdateSingleton of type
 * U instead of by Unity. On first enable it registers with that updater for each of
 * Man_FixedUpdate, Man_Update and Man_LateUpdate that type T declares itself, which is found by
 * reflection, and Destroy unregisters all three. The used flag follows OnEnable and OnDisable, and
 * the updater skips behaviours whose flag is false, so a disabled object stays registered but is
 * not called.
 */
using UnityEngine;

namespace MelleNex.ZeroOverhead
{
    public class ZOMonoBehaviourAG<T, U> : MonoBehaviourAG, IZOMonoBehaviourAG
        where T : IZOMonoBehaviourAG
        where U : Component
    {
        bool _used;

        public bool used
        {
            get
            {
                return _used;
            }
        }

        bool _registered;
        protected bool beingDestroyed;

        protected ZeroOverheadUpdateSingleton<U> updater
        {
            get
            {
                return MonoSingleton<U>.GetInstance() as ZeroOverheadUpdateSingleton<U>;
            }
        }

        /// <summary>
        /// Returns 0 when no U singleton exists, so callers can read it before the updater is
        /// created.
        /// </summary>
        protected float interpolationFactor
        {
            get
            {
                if (MonoSingleton<U>.IsNull)
                {
                    return 0;
                }

                return updater.interpolationFactor;
            }
        }

        protected virtual void OnEnable()
        {
            // If the U singleton is not a ZeroOverheadUpdateSingleton, the cast gives null, so
            // nothing is registered and used stays false.
            if (updater != null)
            {
                _used = true;

                if (!_registered)
                {
                    _registered = true;

                    if (ImplementsType("Man_FixedUpdate"))
                    {
                        updater.Register(Types.FixedUpdate, this);
                    }
                    if (ImplementsType("Man_Update"))
                    {
                        updater.Register(Types.Update, this);
                    }
                    if (ImplementsType("Man_LateUpdate"))
                    {
                        updater.Register(Types.LateUpdate, this);
                    }
                }
            }
        }

        protected virtual void OnDisable()
        {
            _used = false;
        }

        public override void Destroy()
        {
            base.Destroy();

            if (!MonoSingleton<U>.IsNull)
            {
                updater.Unregister(Types.FixedUpdate, this);
                updater.Unregister(Types.Update, this);
                updater.Unregister(Types.LateUpdate, this);
            }
        }

        public virtual void Man_FixedUpdate()
        {

        }

        public virtual void Man_Update()
        {

        }

        public virtual void Man_LateUpdate()
        {

        }

        private bool ImplementsType(string methodName)
        {
            // DeclaringType equals T only when T itself overrides the method, so an override made
            // in an intermediate base class is not registered. Example: if T overrides only
            // Man_Update, only the Update list receives it.
            return typeof(T).GetMethod(methodName).DeclaringType == typeof(T);
        }
    }
}
