/*
 * Keeps a text mesh matching an integer that subclasses supply through count. Each Update compares
 * it with the last value seen and, on a change, writes the new number.
 */
namespace UI
{
	public abstract class UIButtonWithCountBase: MonoBehaviourAG
	{
		public tk2dTextMesh numberText;

		protected int oldCount;

		public abstract int count { get; }

		protected Player player { get { return Singleton<Player>.GetInstance(); } }
		
		protected virtual void Awake()
		{
			Assert.IsAssigned(numberText);
		}
		
		protected virtual void Start()
		{
		}
		
		protected virtual void Update()
		{
			UpdateCount();
		}

		protected virtual void UpdateCount()
		{
			// oldCount starts at 0, so a starting count of 0 never triggers a write.
			if (oldCount != count)
			{
				OnCountChanged(count);
				oldCount = count;
			}
		}

		protected virtual void OnCountChanged(int _count)
		{
			if (numberText == null || numberText.text == _count.ToString())
				return;
			
			numberText.text = _count.ToString();
		}
	}
}
