/*
 * Shows a bought count. SetActive toggles only the content object, and both setters do nothing
 * when their target is unassigned.
 */
using UnityEngine;

namespace UI
{
	public class UIShopBoughtCount: MonoBehaviourAG 
	{
		public GameObject content;
		public tk2dTextMesh boughtCount;

		public void SetBoughtCount(int _count)
		{
			if (boughtCount == null)
				return;

			boughtCount.text = _count.ToString();
		}

		public override void SetActive(bool _active)
		{
			if (content == null)
				return;
			
			content.SetActive(_active);
		}
	}
}
