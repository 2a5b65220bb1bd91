using UnityEngine;

namespace AlmeVik
{
    /// <summary>
    /// A button that acts once, on the first touch down, rather than when the finger lifts over it.
    /// </summary>
    public abstract class ButtonOneClick : AbstractClickableEntity
    {
        /// <summary>
        /// ham duoc thuc hien khi khoi tao
        /// </summary>
        public abstract void prepare();

        /// <summary>
        /// ham duoc thuc hien khi nhan button
        /// </summary>
        public abstract void run();

        protected override void init()
        {
            // Runs from the base class Awake, before Start subscribes to touch events.
            prepare();
        }

        public override void onPress()
        {
            // Fires on touch down, so a press that slides off the button still counts.
            run();
        }

        public override void onHold(Vector3 where)
        {
        }

        public override void onRelease()
        {
        }

        public override void onExecute()
        {
        }
    }
}
