/*
 * Holds the data passed with communication events. NewMessageEventArgs carries a message text, an
 * order value, whether to show a pop-up, the pop-up's button set and the yes/no click delegates.
 * ProgressChangedArgs carries a position, a maximum and a finished flag. Both get their values
 * from their constructors and expose them through getters; Argument is the only property with a
 * setter.
 */
using System.Windows.Forms;
using BrabeTro;
using NorreTra.PopUpMessage;

namespace Communication {
    public class NewMessageEventArgs {
        private string _message;
        private NorreTra.Communication.Orders _order;
        private bool _showPopup;
        private NorreTra.PopUpMessage.PopupButtons _popUpButtons;
        /// <summary>
        /// These two delegate fields have no access modifier, so C# makes them private like the
        /// others.
        /// </summary>
        NorreTra.PopUpMessage.ButtonClickDelegate _yesButtonDelegate;
        NorreTra.PopUpMessage.ButtonClickDelegate _noButtonDelegate;
        /// <summary>
        /// Starts as null unless the second constructor supplies yesArg, and the Argument setter
        /// can replace it later.
        /// </summary>
        private object _argument;

        public string Message {
            get { return _message; }
        }
        public NorreTra.Communication.Orders Order {
            get { return _order; }
        }
        public bool ShowPopup {
            get { return _showPopup; }
        }
        public NorreTra.PopUpMessage.PopupButtons PopupButtons {
            get { return _popUpButtons; }
        }
        public NorreTra.PopUpMessage.ButtonClickDelegate YesButtonDelegate {
            get { return _yesButtonDelegate; }
        }
        public NorreTra.PopUpMessage.ButtonClickDelegate NoButtonDelegate {
            get { return _noButtonDelegate; }
        }

        /// <summary>
        /// Argumento que puede ser devuelto a través del evento de resultado.
        /// </summary>
        public object Argument {
            get {
                return _argument;
            }
            set {
                _argument = value;
            }
        }

        /// <summary>
        /// This constructor does not set _argument, so Argument stays null until a caller assigns
        /// it.
        /// </summary>
        public NewMessageEventArgs(
            string message,
            NorreTra.Communication.Orders order,
            bool showPopup,
            NorreTra.PopUpMessage.PopupButtons popupButtons,
            NorreTra.PopUpMessage.ButtonClickDelegate yesButtonDelegate,
            NorreTra.PopUpMessage.ButtonClickDelegate noButtonDelegate) {
            this._message = message;
            this._order = order;
            this._showPopup = showPopup;
            // The pop-up's button set, returned through PopupButtons.
            this._popUpButtons = popupButtons;
            this._yesButtonDelegate = yesButtonDelegate;
            this._noButtonDelegate = noButtonDelegate;
        }

        /// <summary>
        /// This overload matches the first one but adds yesArg. There is no separate argument for
        /// the no button.
        /// </summary>
        public NewMessageEventArgs(
            string message,
            NorreTra.Communication.Orders order,
            bool showPopup,
            NorreTra.PopUpMessage.PopupButtons popupButtons,
            NorreTra.PopUpMessage.ButtonClickDelegate yesButtonDelegate,
            object yesArg,
            NorreTra.PopUpMessage.ButtonClickDelegate noButtonDelegate) {
            this._message = message;
            this._order = order;
            this._showPopup = showPopup;
            this._popUpButtons = popupButtons;
            this._yesButtonDelegate = yesButtonDelegate;
            this._noButtonDelegate = noButtonDelegate;

            // yesArg goes into the one shared _argument field, so assigning Argument later
            // overwrites it.
            _argument = yesArg;
        }


    }

    public class ProgressChangedArgs {
        private bool _isFinished;
        private int _position;
        private int _maxValue;

        public bool IsFinished {
            get { return _isFinished; }
        }
        public int Position {
            get { return _position; }
        }
        public int MaxValue {
            get { return _maxValue; }
        }

        /// <summary>
        /// Values are stored as given, with no range check; for example, (false, 12, 10) is
        /// accepted even though Position is greater than MaxValue.
        /// </summary>
        public ProgressChangedArgs(bool isFinished, int position, int maxValue) {
            _isFinished = isFinished;
            _position = position;
            _maxValue = maxValue;
        }
    }
}
