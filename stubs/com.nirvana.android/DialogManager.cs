// Stand-in for the phone's Java class com.nirvana.android.DialogManager: it keeps the open dialog,
// and pressButton plays the phone's user.
using System.Collections.Generic;
using UnityEngine;

namespace com.nirvana.android
{
    public static class DialogManager
    {
        public static string title;
        public static string message;

        /// <summary>
        /// The open dialog's button labels, each with its DialogListener; empty when none is open.
        /// </summary>
        public static readonly Dictionary<string, AndroidJavaProxy> buttons = new Dictionary<string, AndroidJavaProxy>();

        public static void showMessage(string title, string message, string buttonLabel, AndroidJavaProxy listener)
        {
            showConfirm(title, message, buttonLabel, listener, null, null);
        }

        public static void showConfirm(string title, string message, string confirmLabel, AndroidJavaProxy confirmListener, string cancelLabel, AndroidJavaProxy cancelListener)
        {
            DialogManager.title = title;
            DialogManager.message = message;
            buttons.Clear();
            buttons[confirmLabel] = confirmListener;
            if (cancelLabel != null)
            {
                buttons[cancelLabel] = cancelListener;
            }
        }

        /// <summary>
        /// The user presses the button with this label: the dialog closes and its listener is told.
        /// </summary>
        public static void pressButton(string label)
        {
            var listener = buttons[label];
            title = message = null;
            buttons.Clear();
            listener.Invoke("onPick", new object[0]);
        }
    }
}
