/*
 * Shows one page at a time from a list of encyclopedia pages and steps through them with the back
 * and next handlers. currPage is the shared cursor. Each switch first moves it within
 * 0..numPages-1, then refreshes the encyclopedia's next button, then activates only the page at
 * that index. Awake shows page 0, and Show refreshes the button before it activates the category.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UI.Encyclopedia
{
	public class UIEncyclopediaCategory : MonoBehaviourAG
	{
		public List<UIEncyclopediaPage> pages = new List<UIEncyclopediaPage>();

		/// <summary>
		/// A null list counts as zero pages, so ShowPage's range check also stops its loop from
		/// running over a null list.
		/// </summary>
		public int numPages
		{
			get
			{
				if(pages == null)
					return 0;

				return pages.Count;
			}
		}

		public int currPage { get; protected set; }

		protected UIEncyclopedia encyclopedia
		{
			get { return UIEncyclopedia.GetInstance(); }
		}

		//=========================================================================
		// Events
		//=========================================================================
		protected virtual void Awake()
		{
			ShowPage(0);
		}

		protected virtual void Start()
		{
			UpdateBackNextButtons();
		}

		//=========================================================================
		// Actions
		//=========================================================================
		public virtual void Show()
		{
			UpdateBackNextButtons();
			SetActive(true);
		}

		public virtual void Hide()
		{
			SetActive(false);
		}

		protected virtual void UpdateBackNextButtons()
		{
			if(encyclopedia == null)
				return;

			// Only the next button is driven here. With 3 pages it is shown on pages 0 and 1 and
			// hidden on page 2; with 0 or 1 page it stays hidden.
			encyclopedia.SetNextButtonActive(numPages > 1 && currPage <  numPages-1);
		}

		private void ShowPage(int _pageID)
		{
			if(_pageID < 0 || _pageID >= numPages)
				return;

			foreach(UIEncyclopediaPage page in pages)
			{
				if(page == null)
					continue;

				page.SetActive(false);
			}

			UIEncyclopediaPage shownPage = pages[_pageID];
			if(shownPage != null)
				shownPage.SetActive(true);
		}

		public virtual void OnWindowShow()
		{	
		}

		public virtual void OnWindowHide()
		{
		}

		public void OnSwitchToBackPage()
		{
			// At page 0 the cursor stays put, and page 0 is simply shown again.
			if(currPage > 0)
				currPage--;

			UpdateBackNextButtons();
			ShowPage(currPage);
		}

		public void OnSwitchToNextPage()
		{
			if(currPage < numPages-1)
				currPage++;

			UpdateBackNextButtons();
			ShowPage(currPage);
		}

		protected void AddPage(UIEncyclopediaPage page)
		{
			if(page == null)
				return;

			pages.Add(page);
		}

		protected void DestroyPages()
		{
			if(pages != null)
			{
				foreach(UIEncyclopediaPage page in pages)
				{
					if(page != null)
						page.Destroy();
				}

				pages.Clear();
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			DestroyPages();
		}
	}
}
