/*
 * Holds at most one pending request to show the rating screen after an eligible level.
 * RequestReview stores the level and raises the flag, PreloadReview loads the rating scene while
 * the flag is set, and OnShowReviewRequest shows the rating panel after a 0.5 second delay and
 * then clears the flag and the level. Until that happens, further requests are ignored.
 */
using UnityEngine;
using NewUnits;
using UI;

namespace Game
{
    public class BELRIVEXReviewRequest : MonoSingletonPersistent<BELRIVEXReviewRequest>
    {
        [SerializeField]
        protected bool shouldRequestForReview;
        [SerializeField]
        protected string levelID;

        protected Localization localization { get { return MonoSingletonPersistent<Localization>.GetInstance(); } }

        public void RequestReview(string levelID)
        {
            // Medium and hard level IDs never trigger a review, nor does any level once the player
            // answered it, and a pending request is not replaced by a later level.
            if (string.IsNullOrEmpty(levelID) || GameData.GetInstance().IsMediumOrHard(levelID) || this.shouldRequestForReview || ReviewRequest.DidRate)
            {
                return;
            }
            this.levelID = levelID;
            this.shouldRequestForReview = true;
        }

        public void PreloadReview()
        {
            if (!shouldRequestForReview)
            {
                return;
            }

            UI.UIRating.LoadScene();
        }

        public void OnShowReviewRequest()
        {
            if (!shouldRequestForReview)
            {
                return;
            }

            // The flag is cleared inside the delayed callback even when no rating panel exists, so
            // a missed showing is not retried.
            Timer.DelayAsyncIndependent(0.5f, delegate() {
                if (!MonoSingletonFromScene<UIRating>.IsNull)
                {
                    MonoSingletonFromScene<UIRating>.Instance.Show();
                }

                shouldRequestForReview = false;
                levelID = null;
            });
        }

        public void DestroyReview()
        {
            if (!MonoSingletonFromScene<UIRating>.IsNull)
            {
                MonoSingletonFromScene<UIRating>.GetInstance().Destroy();
            }
        }
    }
}
