/*
 * Drives the sign-in view. Choosing a user asks the model whether a password is needed and fetches
 * that user's mail address for the reset prompt, and the login command writes the user name into
 * the client credentials before an async login. Failures from login or password reset land in
 * LoginException, either caught directly or copied from the running execution's InnerException,
 * and are logged. The view's visibility follows the model's authentication state, and the first
 * user name is selected whenever the name list changes.
 */
using GalreTia.MVVM;
using GalreTia.MVVM.Services;
using GalreTia.Instrumentation;
using System;
using System.Collections.Specialized;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel {
    public class SignInVM : ViewModelBase {
        string _mailAddress;
        string _selUser;
        bool _passwordBoxVisible;
        bool _forgotPasswBoxVisible;
        Exception _loginException;
        bool _userHasMailAdress;

        IAsyncCommand _logincmd;
        RelayCommand _resetpasswcmd;

        #region Properties 

        /// <summary>
        /// While offline the model is not queried, so PasswordBoxVisible and _mailAddress keep the
        /// previous user's values. The confirmation text is rebuilt only when an address exists;
        /// with no address it keeps its last text.
        /// </summary>
        public string SelectedUser {
            get { return _selUser; }
            set {
                _selUser = value;
                if (Model.Clients.IsOnline) {
                    PasswordBoxVisible = Model.PasswordNeeded(_selUser);
                    _mailAddress = Model.GetUserMailAddress(value);
                }
                SelectedUserHasMailAddress = !string.IsNullOrWhiteSpace(_mailAddress);
                if (SelectedUserHasMailAddress) {
                    ConfirmResetPasswordString = string.Format(Login.ConfirmResetPassword + ": {0}?", _mailAddress);
                }
                OnPropertyChanged();
            }
        }
        
        public bool PasswordBoxVisible {
            get { return _passwordBoxVisible; }
            private set {
                _passwordBoxVisible = value;
                OnPropertyChanged();
            }
        }
        public bool ForgotPasswordBoxVisible {
            get { return _forgotPasswBoxVisible; }
            set {
                _forgotPasswBoxVisible = value;
                OnPropertyChanged();
            }
        }

        public Exception LoginException {
            get { return _loginException; }
            set {
                _loginException = value;
                OnPropertyChanged();
            }
        }

        public bool SelectedUserHasMailAddress {
            get { return _userHasMailAdress; }
            set {
                _userHasMailAdress = value;
                OnPropertyChanged();
            }
        }

        #endregion Properties 

        #region Constructor 

        public SignInVM() {
            Visible = !Model.Clients.IsAuthenticated;
            // Any change to the name list, including a removal, reselects the first entry. When
            // the list becomes empty, the current selection stays as it was.
            Model.Usernames.CollectionChanged += (NotifyCollectionChangedEventHandler)((s, e) => {
                if (Model.Usernames.Count > 0) { SelectedUser = Model.Usernames[0]; }
            });
        }

        #endregion Constructor 

        #region LoginCommand 

        public IAsyncCommand LoginCommand {
            get {
                if(_logincmd == null) {
                    // The result is the authentication state after the login attempt; any
                    // exception thrown during it is stored for display, logged and turned into
                    // false. The command is enabled only while not authenticated.
                    _logincmd = new AsyncRelayCommand<bool>(async (p, ct) => {
                        Model.Clients.Credentials.UserName = SelectedUser;
                        try {
                            await Model.TryLoginAsync();
                            return Model.Clients.IsAuthenticated;
                        } catch(Exception exc) {
                            LoginException = exc;
                            Model.Logger.ErrorOrSkip(exc);
                            return false;
                        }
                    }, p => !Model.Clients.IsAuthenticated);
                }
                (_logincmd as AsyncRelayCommand<bool>).PropertyChanged += LoginCmd_PropertyChanged;
                return _logincmd;
            }
        }

        #endregion LoginCommand 

        #region ResetPasswordCommand 

        public RelayCommand ResetPasswordCommand {
            get {
                if (_resetpasswcmd == null) {
                    // The async lambda runs fire-and-forget, so its errors must be caught inside
                    // it; they are shown through LoginException and logged. The command is always
                    // enabled.
                    _resetpasswcmd = new RelayCommand(async (p) => {
                        try {
                            await Model.SetResetPasswordAsync(SelectedUser);
                        } catch (Exception exc) {
                            LoginException = exc;
                            Model.Logger.ErrorOrSkip(exc);
                        }
                    }, (p) => true);
                }
                return _resetpasswcmd;
            }
        }

        #endregion ResetPasswordCommand 

        #region (OnModel)PropertyChanged 

        /// <summary>
        /// nameof yields only the last segment, such as "IsOnline". A change of online state in
        /// either direction clears a stale login error, and authentication hides the view.
        /// </summary>
        protected override void ModelPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            base.ModelPropertyChanged(sender, e);
            switch (e.PropertyName) {
                case nameof(Model.Clients.IsOnline):
                    LoginException = null;
                    break;
                case nameof(Model.Clients.IsAuthenticated):
                    Visible = !Model.Clients.IsAuthenticated;
                    break;
            }
        }

        /// <summary>
        /// Hooks each new execution object. Removing the handler before adding it keeps a single
        /// subscription when the same execution is seen several times.
        /// </summary>
        void LoginCmd_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            var cmd = _logincmd as AsyncRelayCommand<bool>;
            if (cmd.Execution != null) {
                cmd.Execution.PropertyChanged -= Execution_PropertyChanged;
                cmd.Execution.PropertyChanged += Execution_PropertyChanged;
            }
        }

        /// <summary>
        /// Only InnerException matters here: it forwards a faulted execution's error, such as one
        /// thrown while setting the credential name outside the try block, to LoginException.
        /// </summary>
        void Execution_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            var execution = sender as NotifyTaskCompletion<bool>;
            switch (e.PropertyName) {
                case nameof(execution.InnerException):
                    LoginException = execution.InnerException;
                    break;
            }
        }

        #endregion (OnModel)PropertyChanged 

        #region Languages

        public string SignInString{ get{ return Login.SignIn; } }

        public string SignInTextString {get{ return Login.SignInText; } }

        public string NextString { get { return Login.Next; } }

        public string CancelString { get { return Login.Cancel; } }

        public string ForgotPasswordString { get { return Login.ForgotPassword; } }

        /// <summary>
        /// Set by SelectedUser to the localized confirmation text followed by the mail address; for
        /// example, text T and address M give "T: M?".
        /// </summary>
        public string ConfirmResetPasswordString {
            get { return _pwString; }
            private set { _pwString = value; OnPropertyChanged(); }
        }        
        string _pwString;

        public string PasswordSentString { get { return Login.PasswordSent; } }

        #endregion Languages
    }
}
