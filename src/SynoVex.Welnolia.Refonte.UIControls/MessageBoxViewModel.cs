/*
 * Holds the state of a message box dialog. The constructor turns the requested button combination
 * into the button text, the visibility flags, the reply the OK/Yes button yields and the initial
 * Reply that stands if the dialog ends without a button. Each of the three commands sets Reply and
 * ends the dialog through EndDialog: OK/Yes and No pass true, Cancel passes false. The view's
 * Closing handler reads CanClose.
 */
using System;
using System.Windows.Input;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.Commands;
using SynoVex.Utility.ViewModels.ServiceInterfaces;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    //! [MessageBoxViewModel]
    internal class MessageBoxViewModel : ViewModelBase
    {
        public MessageBoxViewModel(MessageBoxKind kind, MessageBoxReply reply, string message)
        {
            Kind = kind;
            Message = message;
            // Example: OKCancel shows OK and Cancel, OK yields Reply OK, and closing the window
            // any other way leaves the preset Reply Cancel.
            switch (reply)
            {
                case MessageBoxReply.OK:
                    OkYesText = "OK";
                    HasNo = false;
                    HasCancel = false;
                    // Only this case sets OkYesOnCancel. With no Cancel button, Reply is preset to
                    // OK, so any close reports OK.
                    OkYesOnCancel = true;
                    CanClose = true;
                    m_OkYesReply = MessageBoxReply.OK;
                    Reply = MessageBoxReply.OK;
                    break;
                case MessageBoxReply.OKCancel:
                    OkYesText = "OK";
                    HasNo = false;
                    HasCancel = true;
                    OkYesOnCancel = false;
                    CanClose = true;
                    m_OkYesReply = MessageBoxReply.OK;
                    Reply = MessageBoxReply.Cancel;
                    break;
                case MessageBoxReply.YesNo:
                    OkYesText = "Yes";
                    HasNo = true;
                    HasCancel = false;
                    OkYesOnCancel = false;
                    CanClose = false;
                    m_OkYesReply = MessageBoxReply.Yes;
                    // YesNo has no neutral answer, so Reply starts at the enum default and
                    // CanClose is false; the view refuses to close until Yes or No sets CanClose.
                    Reply = default(MessageBoxReply);
                    break;
                case MessageBoxReply.YesNoCancel:
                    OkYesText = "Yes";
                    HasNo = true;
                    HasCancel = true;
                    OkYesOnCancel = false;
                    CanClose = true;
                    m_OkYesReply = MessageBoxReply.Yes;
                    Reply = MessageBoxReply.Cancel;
                    break;
                default:
                    // Single answers such as Yes, No or Cancel are not accepted as combinations
                    // and throw here.
                    throw new ArgumentException("Invalid reply combination " + reply, "reply");
            }
            OkYesCommand = new DelegateCommand(OkYes);
            CancelCommand = new DelegateCommand(Cancel);
            NoCommand = new DelegateCommand(No);
        }

        private void OkYes()
        {
            Reply = m_OkYesReply;
            CanClose = true;
            // CanClose is set before EndDialog, so if ending the dialog closes the window, the
            // view's Closing handler lets the close through.
            this.EndDialog(true);
        }

        private void No()
        {
            Reply = MessageBoxReply.No;
            CanClose = true;
            this.EndDialog(true);
        }

        private void Cancel()
        {
            Reply = MessageBoxReply.Cancel;
            this.EndDialog(false);
        }

        public MessageBoxKind Kind { get; private set; }

        public string Message { get; private set; }

        public string OkYesText { get; private set; }
        public bool HasNo { get; private set; }
        public bool HasCancel { get; private set; }
        public bool OkYesOnCancel { get; private set; }

        public ICommand OkYesCommand { get; private set; }
        public ICommand NoCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        public bool CanClose { get; private set; }

        public MessageBoxReply Reply { get; private set; }

        /// <summary>
        /// Fixed per instance by the constructor: OK for the OK combinations and Yes for the Yes
        /// combinations.
        /// </summary>
        private readonly MessageBoxReply m_OkYesReply;
    }
    //! [MessageBoxViewModel]
}
