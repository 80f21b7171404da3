namespace Kopain
{
    internal class NotesTextbox : System.Windows.Forms.RichTextBox
    {
        internal delegate void NavigateDelegate (NavigateTypes navigateType);
        internal delegate void SetFocusToOtherPanelDelegate ();
        internal enum NavigateTypes
        {
            Up, Down, Left, Right
        }
        /// <summary>
        /// These handler lists stay null until a first handler is added, which is why each Raise_
        /// method checks for null before calling.
        /// </summary>
        private NavigateDelegate onNavigateMethods;
        private SetFocusToOtherPanelDelegate onSetFocusToNextPanelMethods;
        private SetFocusToOtherPanelDelegate onSetFocusToPreviousPanelMethods;
        internal event NavigateDelegate OnNavigate {
            add { onNavigateMethods += value; }
            remove { onNavigateMethods -= value; }
        }
        internal event SetFocusToOtherPanelDelegate OnSetFocusToNextPanel {
            add { onSetFocusToNextPanelMethods += value; }
            remove { onSetFocusToNextPanelMethods -= value; }
        }
        internal event SetFocusToOtherPanelDelegate OnSetFocusToPreviousPanel {
            add { onSetFocusToPreviousPanelMethods += value; }
            remove { onSetFocusToPreviousPanelMethods -= value; }
        }
        /// <summary>
        /// Passes the key press through unchanged; all shortcut handling happens in OnKeyDown.
        /// </summary>
        protected override void OnKeyPress (System.Windows.Forms.KeyPressEventArgs e)
        {
            base.OnKeyPress (e);
        }
        protected override void OnKeyDown (System.Windows.Forms.KeyEventArgs e)
        {
            // The tests form one else-if chain, so at most one combination acts per key.
            if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Control, true)) {
                SelectionToggleBold ();
                // Suppressing the key press keeps the shortcut from also reaching the text as a
                // typed character.
                e.SuppressKeyPress = true;
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.I | System.Windows.Forms.Keys.Control, true)) {
                SelectionToggleItalic ();
                e.SuppressKeyPress = true;
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.Up | System.Windows.Forms.Keys.Alt, true)) {
                // Navigation and panel keys are not suppressed: the event is raised and the key
                // still goes on to the base handler below.
                Raise_OnNavigate (NavigateTypes.Up);
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.Down | System.Windows.Forms.Keys.Alt, true)) {
                Raise_OnNavigate (NavigateTypes.Down);
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.Left | System.Windows.Forms.Keys.Alt, true)) {
                Raise_OnNavigate (NavigateTypes.Left);
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.Right | System.Windows.Forms.Keys.Alt, true)) {
                Raise_OnNavigate (NavigateTypes.Right);
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.F6, true)) {
                Raise_SetFocusToNextPanel();
            }
            else if (Common.CheckKeys (e.KeyData, System.Windows.Forms.Keys.F6 | System.Windows.Forms.Keys.Shift, true)) {
                Raise_SetFocusToPreviousPanel();
            }
            // Runs for every key, matched or not, so the base control still processes it.
            base.OnKeyDown (e);
        }
        private void SelectionToggleBold ()
        {
            // SelectionFont is null when the selection spans more than one font, and then nothing
            // is changed.
            if (null != SelectionFont) {
                System.Drawing.Font currentFont = SelectionFont;
                // Flips only the Bold flag and keeps the other styles, so Bold|Italic becomes
                // Italic and Underline becomes Underline|Bold.
                System.Drawing.FontStyle newFontStyle = currentFont.Bold ? currentFont.Style & ~System.Drawing.FontStyle.Bold
                                                                         : currentFont.Style | System.Drawing.FontStyle.Bold;
                // A Font cannot be modified, so a new one with the same family and size is
                // assigned.
                SelectionFont = new System.Drawing.Font (currentFont.FontFamily, currentFont.Size, newFontStyle);
            }
        }
        private void SelectionToggleItalic ()
        {
            if (null != SelectionFont) {
                System.Drawing.Font currentFont = SelectionFont;
                // Works like the bold toggle but on Italic, so Bold becomes Bold|Italic and Italic
                // becomes Regular.
                System.Drawing.FontStyle newFontStyle = currentFont.Italic ? currentFont.Style & ~System.Drawing.FontStyle.Italic
                                                                           : currentFont.Style | System.Drawing.FontStyle.Italic;
                SelectionFont = new System.Drawing.Font (currentFont.FontFamily, currentFont.Size, newFontStyle);
            }
        }
        /// <summary>
        /// Called once per matched Alt+arrow key with its direction, and does nothing when no
        /// handler is subscribed.
        /// </summary>
        private void Raise_OnNavigate (NavigateTypes navigateType)
        {
            NavigateDelegate on_OnNavigate = onNavigateMethods;
            if (null != on_OnNavigate) {
                onNavigateMethods (navigateType);
            }
        }
        private void Raise_SetFocusToNextPanel()
        {
            SetFocusToOtherPanelDelegate on_SetFocusToNextPanelDelegate = onSetFocusToNextPanelMethods;
            if (null != on_SetFocusToNextPanelDelegate) {
                onSetFocusToNextPanelMethods();
            }
        }
        private void Raise_SetFocusToPreviousPanel()
        {
            SetFocusToOtherPanelDelegate on_SetFocusToPreviousPanelDelegate = onSetFocusToPreviousPanelMethods;
            if (null != on_SetFocusToPreviousPanelDelegate) {
                onSetFocusToPreviousPanelMethods();
            }
        }
    }
}
