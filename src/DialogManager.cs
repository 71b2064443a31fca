/*
 * Shows native message and confirm dialogs through a Java class, wrapping each C# Action in its
 * own proxy listener. When Java calls a listener's onPick, the action runs inside a task posted to
 * Scheduler, not in the Java callback.
 */
using System;
using UnityEngine;

namespace Nirvana
{
    public static class DialogManager
    {
        private static AndroidJavaClass dialogManagerClass;

        public static void ShowMessage(string title, string message, string buttonLabel, Action buttonListener)
        {
            var dialogManager = GetDialogManager();
            dialogManager.CallStatic("showMessage", title, message, buttonLabel, new DialogListener(buttonListener));
        }

        public static void ShowConfirm(string title, string message, string confirmLabel, Action confirmListener, string cancelLabel, Action cancelListener)
        {
            var dialogManager = GetDialogManager();
            // Confirm and cancel each get their own listener, so each button runs its own action.
            dialogManager.CallStatic("showConfirm", title, message, confirmLabel, new DialogListener(confirmListener), cancelLabel, new DialogListener(cancelListener));
        }

        private static AndroidJavaClass GetDialogManager()
        {
            if (dialogManagerClass == null)
            {
                dialogManagerClass = new AndroidJavaClass("com.nirvana.android.DialogManager");
            }
            return dialogManagerClass;
        }

        /// <summary>
        /// AndroidJavaProxy finds onPick by name, so it must keep matching the Java DialogListener
        /// interface.
        /// </summary>
        private class DialogListener : AndroidJavaProxy
        {
            private Action callback;

            public DialogListener(Action callback) : base("com.nirvana.android.DialogListener")
            {
                this.callback = callback;
            }

            private void onPick()
            {
                Scheduler.PostTask(() => 
                {
                    callback();
                });
            }
        }
    }
}
