/*
 * Records the mouse state over a target element from its events: whether the pointer is inside,
 * whether the left button is down, and the last position relative to the element. Callers poll the
 * properties instead of handling the events themselves.
 */
using System.Windows;
using System.Windows.Input;

namespace FEngine.Peripherals
{
    public class Mouse
    {
        protected bool isMouseEnter = false;
        protected bool isMouseLeftButtonPressed=false;
        /// <summary>
        /// Stays at (0,0) until the first MouseMove over the target.
        /// </summary>
        protected Point mousePosition;

        protected FrameworkElement target;

        #region properties
        public bool IsMouseEnter
        {
            get { return isMouseEnter; }
        }

        public bool IsMouseLeftButtonPressed
        {
            get { return isMouseLeftButtonPressed; }
        }

        public Point MousePosition
        {
            get { return mousePosition; }
            
        }

        /// <summary>
        /// Reads and writes the target's own cursor, so a change applies to the whole element.
        /// </summary>
        protected Cursor Cursor
        {
            get { return target.Cursor; }
            set { target.Cursor = value; }
        }

        #endregion Properties

        public Mouse(FrameworkElement target)
        {
            this.target = target;
            target.MouseEnter += new System.Windows.Input.MouseEventHandler(Target_MouseEnter);
            target.MouseLeave += new System.Windows.Input.MouseEventHandler(Target_MouseLeave);
            target.MouseLeftButtonDown += new System.Windows.Input.MouseButtonEventHandler(Target_MouseLeftButtonDown);
            target.MouseLeftButtonUp += new System.Windows.Input.MouseButtonEventHandler(Target_MouseLeftButtonUp);
            target.MouseMove += new System.Windows.Input.MouseEventHandler(Target_MouseMove);
        }

        void Target_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            isMouseEnter = true;
        }

        void Target_MouseLeave(object sender, System.Windows.Input.MouseEventArgs e)
        {
            isMouseEnter =false;
        }

        void Target_MouseLeftButtonDown(object sender, System.Windows.Input.MouseEventArgs e)
        {
            // The flag follows only button events raised on the target, so it holds whatever the
            // last of them set.
            isMouseLeftButtonPressed=true;
        }

        void Target_MouseLeftButtonUp(object sender, System.Windows.Input.MouseEventArgs e)
        {
            isMouseLeftButtonPressed=false;
        }

        void Target_MouseMove(object sender, System.Windows.Input.MouseEventArgs e)
        {

            // GetPosition(target) gives coordinates relative to the target's top-left corner, not
            // to the window.
            mousePosition = e.GetPosition(target);
        }
    }
}
