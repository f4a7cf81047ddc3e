/*
 * Gives WPF elements a Refresh call that blocks until their dispatcher has run a shared no-op
 * delegate at Normal priority.
 */
using System;
using System.Windows;
using System.Windows.Threading;

namespace MSTRANS
{
    public static class ExtensionMethods
    {
        static Action EmptyDelegate = delegate() { };
        public static void Refresh(this UIElement uiElement)
        {
            uiElement.Dispatcher.Invoke(DispatcherPriority.Normal, EmptyDelegate);
        }
    }
}
