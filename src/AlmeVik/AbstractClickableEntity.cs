using UnityEngine;

namespace AlmeVik
{
    /// <summary>
    /// cac thanh phan xu ly cho cac script dieu khien touch tren man hinh
    /// </summary>
	public abstract class AbstractClickableEntity : MonoBehaviour
    {
        /// <summary>
        /// ham duoc duoc thuc hien dau tien khi ham Awake() goi
        /// </summary>
		protected abstract void init();

        /// <summary>
        /// ham duoc thuc thi khi user nhan vao entity
        /// </summary>
		public abstract void onPress();

        /// <summary>
        /// ham duoc thuc thi khi user giu touch vao entity
        /// </summary>
        /// <param name="where"></param>
		public abstract void onHold(Vector3 where);

        /// <summary>
        /// ham duoc thuc thi khi user nhac tay ra ngoai man hinh
        /// </summary>
		public abstract void onRelease();

        /// <summary>
        /// ham duoc thuc thi khi user nhac tay ra khoi entity sau khi da giu tren entity
        /// </summary>
        public abstract void onExecute();

        /// <summary>
        /// Subclasses set up in init here, before Start, so they are ready before any touch reaches
        /// them.
        /// </summary>
        void Awake()
        {
			init ();
        }

		void Start()
		{
			// Every clickable hears every touch and filters by its own GameObject below;
			// TouchHandle.instance must already exist, which holds when TouchHandle sets it in
			// Awake.
			TouchHandle.instance.onTouchPress += new TouchHandle.TouchPress(this._whenTouchPress);
			TouchHandle.instance.onTouchHolding += new TouchHandle.TouchHolding(this._whenTouchHold);
			TouchHandle.instance.onTouchRelease += new TouchHandle.TouchRelease(this._whenTouchRelease);
			TouchHandle.instance.onTouchExecute += new TouchHandle.TouchExecute(this._whenTouchExecute);
		}

		/// <summary>
		/// A destroyed clickable leaves the touch events, so touches no longer reach it.
		/// </summary>
		void OnDestroy()
		{
			TouchHandle.instance.onTouchPress -= new TouchHandle.TouchPress(this._whenTouchPress);
			TouchHandle.instance.onTouchHolding -= new TouchHandle.TouchHolding(this._whenTouchHold);
			TouchHandle.instance.onTouchRelease -= new TouchHandle.TouchRelease(this._whenTouchRelease);
			TouchHandle.instance.onTouchExecute -= new TouchHandle.TouchExecute(this._whenTouchExecute);
		}

		private void _whenTouchPress(GameObject go)
		{
			// The collider found by TouchHandle may belong to any clickable, so each only reacts
			// to hits on its own object.
			if (go == this.gameObject)
			{
				this.onPress();
			}
		}

		private void _whenTouchHold(GameObject go, Vector3 pos)
		{
			if (go == this.gameObject)
			{
                this.onHold(pos);
			}
		}

		/// <summary>
		/// Sent whenever the finger lifts or touches vanish, whether or not it is still over this
		/// object.
		/// </summary>
		private void _whenTouchRelease(GameObject go)
		{
			if (go == this.gameObject)
			{
                this.onRelease();
			}
		}
		
		/// <summary>
		/// Sent only when the finger lifts over the same collider it pressed, which makes it the
		/// tap event.
		/// </summary>
		private void _whenTouchExecute(GameObject go)
		{
			if (go == this.gameObject)
			{
                this.onExecute();
			}
		}
    }
}
