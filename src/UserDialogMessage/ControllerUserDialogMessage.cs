/*
 * Drives a single Yes/No prompt. SetUserDialogMessage fills the text, icon and button labels,
 * shows the accept button only when isAccept is set, stores the accept action and opens the
 * window. Accept closes the window and then runs the stored action. Cancel only closes it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UserDialogMessage
{
    public class UserDialogMessageUIParams
    {
        public string main;
        public Sprite mainSprite;
        public string accept;
        public string cancel;
        /// <summary>
        /// Shows the accept button.
        /// </summary>
        public bool isAccept;
    }

    public class UserDialogMessageControllerParams
    {
        public UserDialogMessageUIParams UIParams;
        public Action OnAccept;
    }

    /// <summary>
    /// The Yes/No prompt: its text, icon and button labels.
    /// </summary>
    public class ControllerUserDialogMessage : MonoBehaviour
    {
        /// <summary>
        /// Set in Awake, so it is null until this component has awoken. If there are several
        /// instances, the last one to wake wins.
        /// </summary>
        public static ControllerUserDialogMessage I;

        public GameObject Window;
        public Text Main, Accept, Cancel;
        public Image MainImage;

        /// <summary>
        /// Each SetUserDialogMessage call replaces this action, so an accept only runs the action
        /// of the prompt that is currently shown.
        /// </summary>
        private Action onAccept;

        private void Awake()
        {
            I = this;
        }

        public void SetUserDialogMessage(UserDialogMessageControllerParams param)
        {
            Main.text = param.UIParams.main;
            MainImage.sprite = param.UIParams.mainSprite;
            Accept.text = param.UIParams.accept;
            Cancel.text = param.UIParams.cancel;
            Accept.gameObject.SetActive(param.UIParams.isAccept);
            onAccept = param.OnAccept;
            Window.SetActive(true);
        }

        public void OnClickAccept()
        {
            // The window closes before the action runs, so an action that opens a new prompt
            // leaves that new prompt visible.
            Window.SetActive(false);
            if (onAccept != null)
            {
                onAccept();
            }
        }

        public void OnClickCancel()
        {
            Window.SetActive(false);
        }
    }
}
