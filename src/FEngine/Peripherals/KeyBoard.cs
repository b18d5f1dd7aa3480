/*
 * Keeps the set of keys currently held on a target element. KeyDown adds a key, KeyUp removes it,
 * and the set is cleared when the element loses focus; IsKeyPressed is a membership test.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;

namespace FEngine.Peripherals
{
    public class KeyBoard
    {
        protected Dictionary<Key, bool> isPressed = new Dictionary<Key, bool>();

        public KeyBoard(FrameworkElement target)
        {
            target.KeyDown += new System.Windows.Input.KeyEventHandler(Target_KeyDown);
            target.KeyUp += new System.Windows.Input.KeyEventHandler(Target_KeyUp);
            target.LostFocus += new RoutedEventHandler(Target_LostFocus);
        }

        public string GetComponentName(System.Windows.Input.Key comp)
        {
            return comp.ToString();
        }

        void Target_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            // A repeated KeyDown for a held key finds it already present, so the key is added only
            // once.
            if (isPressed.ContainsKey(e.Key) == false)
            {
                isPressed.Add(e.Key, true);
            }
        }

        void Target_KeyUp(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (isPressed.ContainsKey(e.Key))
            {
                isPressed.Remove(e.Key);
            }
        }

        void Target_LostFocus(object sender, RoutedEventArgs e)
        {
            // Clearing on focus loss keeps a key from staying pressed when its KeyUp goes
            // elsewhere.
            isPressed.Clear();
        }

        public bool IsKeyPressed(System.Windows.Input.Key k)
        {
            return isPressed.ContainsKey(k);
        }

    }
}
