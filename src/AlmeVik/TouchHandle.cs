using UnityEngine;
using System;

namespace AlmeVik
{
    /// <summary>
    /// Reads only the first touch each frame and turns it into press, hold, release and execute
    /// events for 2D colliders.
    /// </summary>
    public sealed class TouchHandle : MonoBehaviour
    {
        public bool isActive;
        private Collider2D col;
        private Collider2D newcol;

        /// <summary>
        /// truong nay dung cho ham check raycast trong
        /// </summary>
        //--------------------------------------------
        public float touchArea;
        private UnityEngine.Touch[] touches;
        private Camera mainCam;
        private Vector3 converted3D;
        private Vector2 converted2D;
        //------------------------------------------

        public static TouchHandle instance;

        /// <summary>
        /// Delegate de duoc goi khi touch nhan xuong tren man hinh,
        /// delegate nay con su dung boi touch update
        /// </summary>
        /// <param name="go"></param>
        public delegate void TouchPress(GameObject go);

        /// <summary>
        /// delegate duoc goi khi nang ngon tay khoi man hinh
        /// delegate nay con su dung boi touch update
        /// </summary>
        /// <param name="go"></param>
        public delegate void TouchRelease(GameObject go);

        /// <summary>
        /// Delegate duoc goi khi ngon tay giu nguyen tren man hinh
        /// delegate nay co su dung boi touch update
        /// </summary>
        /// <param name="go"></param>
        /// <param name="pos">vi tri ngon tay</param>
        public delegate void TouchHolding(GameObject go, Vector3 pos);

        /// <summary>
        /// delegate duoc goi khi user di chuyen touch
        /// </summary>
        /// <param name="pos"></param>
        public delegate void TouchMoving(Vector3 pos);

        /// <summary>
        /// delegate duoc goi khi ngon tay nhac ra khoi man hinh
        /// delegate nay co su dung boi touch update 
        /// </summary>
        /// <param name="go"></param>
        public delegate void TouchExecute(GameObject go);

        /// <summary>
        /// delegate duoc goi lien tuc nham xac dinh vi tri va co do cua touch
        /// </summary>
        /// <param name="where"></param>
        /// <param name="isTouchSomething"></param>
        public delegate void TouchProperty(Vector3 where, bool isTouchSomething);

        public event TouchPress onTouchPress;
        public event TouchHolding onTouchHolding;
        public event TouchRelease onTouchRelease;
        public event TouchExecute onTouchExecute;
        public event TouchMoving onTouchChangePosition;
        public event TouchProperty getTouchProperty;

        /// <summary>
        /// Sets instance in Awake so clickables can subscribe in their Start.
        /// </summary>
        void Awake()
        {
            instance = this;
            this.mainCam = Camera.main;
            // No-op listeners keep these events non-null, so they can be raised without a null
            // check, even when every clickable has left them.
            this.onTouchChangePosition += new TouchMoving(dummyListener);
            this.onTouchPress += delegate { };
            this.onTouchHolding += delegate { };
            this.onTouchRelease += delegate { };
            this.onTouchExecute += delegate { };
        }

        void Update()
        {
            // When inactive no events fire and a held collider is kept until touch is turned back
            // on.
            if (this.isActive == true)  
            {
                touches = Input.touches;
                if (touches.Length > 0)
                {
                    // With a perspective camera ScreenToWorldPoint at z 0 gives the camera
                    // position, so this assumes an orthographic camera.
                    converted3D = this.mainCam.ScreenToWorldPoint(touches[0].position);
                    this.onTouchChangePosition(converted3D);
                    converted2D = new Vector2(converted3D.x, converted3D.y);
                    switch (touches[0].phase)
                    {
                        case TouchPhase.Began:

                            // col is remembered across frames and tells later phases which object
                            // the finger started on.
                            if ((col = Physics2D.OverlapCircle(converted2D, touchArea)) != null)
                            {
                                // Raised without a null check; Awake's no-op listener keeps it
                                // non-null.
                                this.onTouchPress(col.gameObject);
                                if (this.getTouchProperty != null)
                                {
                                    this.getTouchProperty(converted3D, true);
                                }
                            }
                            else
                            {
                                if (this.getTouchProperty != null)
                                {
                                    this.getTouchProperty(converted3D, false);
                                }
                            }
                            break;
                        case TouchPhase.Moved:
                            // Hold positions are flattened to the 2D plane; the press and property
                            // events keep the camera z.
                            converted3D.z = 0;
                            if (col != null)
                            {
                                // Hold goes to the object first pressed even after the finger
                                // leaves it.
                                this.onTouchHolding(col.gameObject,converted3D);
								
                            }
                            break;
                        case TouchPhase.Ended:
                        case TouchPhase.Canceled:

                            if (col != null)
                            {
                                this.onTouchRelease(col.gameObject);

                                // Tests again at the lift point; only the same collider counts as
                                // a tap.
                                if ((newcol = Physics2D.OverlapCircle(converted2D, touchArea)) != null)
                                {
                                    if (newcol == col)
                                    {
                                        this.onTouchExecute(newcol.gameObject);
                                        newcol = null;
                                    }
                                    
                                }
                                // Clearing here ends the gesture so later Moved phases send no
                                // holds.
                                col = null;
                            }
                            break;
                    }
                }
                else
                {
                    // If touches disappear without an Ended phase, the held object still gets a
                    // release but never an execute.
                    if (col != null)
                    {
                        this.onTouchRelease(col.gameObject);
                        col = null;
                    }
                }
            }
        }

        /// <summary>
		/// xac dinh xem co bat touch hay la khong
		/// </summary>
		/// <param name="active"></param>
		public void activeMouse(bool active)
		{
            this.isActive = active;
		}

		/// <summary>
		/// xac dinh xem co bat touch hay la khong
		/// </summary>
		/// <value><c>true</c> if is mouse active; otherwise, <c>false</c>.</value>
		public bool isMouseActive
		{
			get{return this.isActive;}
		}

        /// <summary>
        /// Default subscriber for onTouchChangePosition; see Awake.
        /// </summary>
        private void dummyListener(Vector3 pos)
        {
            
        }
    }
}
