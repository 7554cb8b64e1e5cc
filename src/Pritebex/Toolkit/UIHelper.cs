/*
 * Static helpers for walking the WPF visual tree and for reading the cursor position and system
 * DPI. The tree searches recurse depth-first through VisualTreeHelper. GetMousePosition reads the
 * cursor in screen pixels through Win32, then either scales it to device-independent units using
 * GetSystemDpi or maps it into a visual's coordinates. GetIsMouseOver relies on the second form
 * for hit testing.
 */
#region Using Directives

using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

#endregion

namespace Pritebex.Toolkit
{
    public static class UIHelper
    {
        /// <summary>
        /// Searches depth-first in pre-order: each child is tested before its own descendants, and
        /// the first match in that order wins. Only FrameworkElements can match by name, and the
        /// result is null when none is found.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj, string name) where T : FrameworkElement
        {
            int childCount = VisualTreeHelper.GetChildrenCount(obj);

            for (int i = 0; i < childCount; ++i)
            {
                DependencyObject childObj = VisualTreeHelper.GetChild(obj, i);

                FrameworkElement child = childObj as FrameworkElement;

                T typedChild = child as T;
                if ((typedChild != null) && (typedChild.Name == name))
                {
                    return typedChild;
                }

                T descendant = FindVisualChild<T>(childObj, name);

                if (descendant != null)
                {
                    return descendant;
                }
            }

            return null;
        }

        /// <summary>
        /// Uses the same order as the named overload but returns the first descendant of type T,
        /// whether a direct child or deeper.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject obj) where T : DependencyObject
        {
            int childCount = VisualTreeHelper.GetChildrenCount(obj);

            for (int i = 0; i < childCount; ++i)
            {
                DependencyObject childObj = VisualTreeHelper.GetChild(obj, i);

                T typedChild = childObj as T;
                if (typedChild != null)
                {
                    return typedChild;
                }

                T descendant = FindVisualChild<T>(childObj);

                if (descendant != null)
                {
                    return descendant;
                }
            }

            return null;
        }

        /// <summary>
        /// Walks up while each parent is a FrameworkElement. It stops with null at the first parent
        /// that is not one, even if a matching element lies further up.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child, string name) where T : FrameworkElement
        {
            FrameworkElement parent = VisualTreeHelper.GetParent(child) as FrameworkElement;

            if (parent == null)
            {
                return null;
            }

            T parentObj = parent as T;

            if ((parentObj != null) && (parentObj.Name == name))
            {
                return parentObj;
            }

            return FindVisualParent<T>(parent, name);
        }

        /// <summary>
        /// Returns the nearest ancestor of type T, passing through any DependencyObject on the way,
        /// or null once the root is passed.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);

            if (parent == null)
            {
                return null;
            }

            T parentObj = parent as T;

            if (parentObj != null)
            {
                return parentObj;
            }

            return FindVisualParent<T>(parent);
        }

        public static Point GetMousePosition(Visual relativeTo)
        {
            Pritebex.Win32.SafeNativeMethods.POINT screenPoint = new Win32.SafeNativeMethods.POINT();
            Pritebex.Win32.SafeNativeMethods.GetCursorPos(ref screenPoint);

            Point point = new Point(screenPoint.X, screenPoint.Y);

            // Without a target, the pixel position is scaled to 96-DPI units: at 144 DPI, X = 300
            // gives 300 * 96 / 144 = 200.
            if (relativeTo == null)
            {
                Point systemDpi = GetSystemDpi();

                point.X = (screenPoint.X * 96) / systemDpi.X;
                point.Y = (screenPoint.Y * 96) / systemDpi.Y;

                return point;
            }

            return relativeTo.PointFromScreen(point);
        }

        /// <summary>
        /// Reads the non-public static SystemParameters properties DpiX and Dpi by reflection,
        /// using Dpi for the vertical value. Either one that is not found falls back to 96.
        /// </summary>
        public static Point GetSystemDpi()
        {
            Type type = typeof(SystemParameters);

            PropertyInfo dpiXProperty = type.GetProperty("DpiX", BindingFlags.Static | BindingFlags.NonPublic);
            PropertyInfo dpiProperty = type.GetProperty("Dpi", BindingFlags.Static | BindingFlags.NonPublic);

            int dpiX = (dpiXProperty != null) ? (int)dpiXProperty.GetValue(null, null) : 96;
            int dpiY = (dpiProperty != null) ? (int)dpiProperty.GetValue(null, null) : 96;

            return new Point(dpiX, dpiY);
        }

        public static bool GetIsMouseOver(Visual target)
        {
            // A null target is never under the mouse.
            if (target == null)
            {
                return false;
            }

            // The bounds of the target's descendants and the mouse point are both in the target's
            // own coordinates, so they compare directly.
            Rect bounds = VisualTreeHelper.GetDescendantBounds(target);
            Point mousePosition = GetMousePosition(target);
            return bounds.Contains(mousePosition);
        }
    }
}
