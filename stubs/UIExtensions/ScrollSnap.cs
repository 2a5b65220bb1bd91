// Stand-in for Unity UI Extensions' ScrollSnap: a paged scroll view without drawing or dragging.
// It holds pageCount pages (set as the scene would) and keeps the current one; NextScreen and
// PreviousScreen move one page, staying within the pages.
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
	public class ScrollSnap : MonoBehaviour
	{
		public int pageCount = 1;
		public int CurrentPage { get; private set; }

		public void NextScreen()
		{
			if (CurrentPage < pageCount - 1) CurrentPage++;
		}

		public void PreviousScreen()
		{
			if (CurrentPage > 0) CurrentPage--;
		}
	}
}
