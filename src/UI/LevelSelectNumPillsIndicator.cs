/*
 * Pill-count label whose count is always zero; its text shows that count against a fixed total of
 * 45.
 */
namespace UI {
    namespace LevelSelect {

        public class LevelSelectNumPillsIndicator : UIButtonWithCountBase {
            public override int count {
                get {
                    return 0;
                }
            }
            
            protected override void OnCountChanged(int _numPills) {
                numberText.text = count + "/" + (25 + 20);
            }
        }
    }
}
