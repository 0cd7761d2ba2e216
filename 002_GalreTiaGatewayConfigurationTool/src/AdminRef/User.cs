namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef {
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security;

    [Serializable]
    [System.Diagnostics.DebuggerStepThrough]
    [DataContract(Name = "User", Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    [System.CodeDom.Compiler.GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    public class User : ICloneable, IEquatable<User>, IComparable<User>, IExtensibleDataObject, INotifyPropertyChanged {
        private bool _delreq;
        private SecureString _passw, _newpw, _confpw;

        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private Color BackgroundField;

        [OptionalField]
        private string DepartmentField;

        [OptionalField]
        private string EmailField;

        [OptionalField]
        private Guid IDField;

        [OptionalField]
        private bool IsOnlineField;

        [OptionalField]
        private DateTime LastLoginField;

        [OptionalField]
        private UserRole RoleField;

        [OptionalField]
        private byte[] SaltField;

        [OptionalField]
        private string UserNameField;

        /// <summary>
        /// Indicates whether this user has been marked for deletion.
        /// </summary>
        public bool DeleteRequested {
            get { return _delreq; }
            set {
                _delreq = value;
                RaisePropertyChanged("DeleteRequested");
            }
        }

        /// <summary>
        /// The user password.
        /// </summary>
        public SecureString Password {
            get {
                if (_passw != null)
                    return _passw;
                else return new SecureString();
            }
            set {
                _passw = value;
                RaisePropertyChanged("Password");
            }
        }

        /// <summary>
        /// The new user password.
        /// </summary>
        public SecureString NewPassword {
            get {
                if (_newpw != null)
                    return _newpw;
                else return new SecureString();
            }
            set {
                _newpw = value;
                RaisePropertyChanged("NewPassword");
                RaisePropertyChanged("PasswordsAreEqual");
            }
        }

        /// <summary>
        /// The confirmation of the user's new password.
        /// </summary>
        public SecureString ConfirmedPassword {
            get {
                if (_confpw != null)
                    return _confpw;
                else return new SecureString();
            }
            set {
                _confpw = value;
                RaisePropertyChanged("ConfirmedPassword");
                RaisePropertyChanged("PasswordsAreEqual");
            }
        }

        /// <summary>
        /// Gets a value that indicates whether the password and confirmation matched.
        /// </summary>
        public bool PasswordsAreEqual {
            get { return SecureStringEqual(NewPassword, ConfirmedPassword); }
        }

        /// <summary>
        /// Gets a value that indicates whether the <see cref="Email"/> address is valid.
        /// </summary>
        public bool HasValidMailAddress {
            get {
                try {
                    // instantiate a valid mail address
                    System.Net.Mail.MailAddress maddy = new System.Net.Mail.MailAddress(Email);

                    // reply 'true' if the input address is GENUINELY EQUAL to the generated address (prevents false positives)
                    return (maddy.Address == Email);
                }
                catch {
                    return false;
                }
            }
        }

        /// <summary>
        /// Compares two secure strings byte by byte through their BSTR copies, which are zeroed and freed afterwards.
        /// </summary>
        private bool SecureStringEqual(SecureString s1, SecureString s2) {
            IntPtr bstr1 = IntPtr.Zero;
            IntPtr bstr2 = IntPtr.Zero;
            try {
                bstr1 = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(s1);
                bstr2 = System.Runtime.InteropServices.Marshal.SecureStringToBSTR(s2);
                int length1 = System.Runtime.InteropServices.Marshal.ReadInt32(bstr1, -4);
                int length2 = System.Runtime.InteropServices.Marshal.ReadInt32(bstr2, -4);
                if (length1 == length2) {
                    for (int x = 0; x < length1; ++x) {
                        byte b1 = System.Runtime.InteropServices.Marshal.ReadByte(bstr1, x);
                        byte b2 = System.Runtime.InteropServices.Marshal.ReadByte(bstr2, x);
                        if (b1 != b2) return false;
                    }
                }
                else return false;
                return true;
            }
            finally {
                if (bstr2 != IntPtr.Zero) System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr2);
                if (bstr1 != IntPtr.Zero) System.Runtime.InteropServices.Marshal.ZeroFreeBSTR(bstr1);
            }
        }

        /// <summary>
        /// Creates a shallow copy of this instance.
        /// </summary>
        public object Clone() {
            return new User {
                ID = ID,
                UserName = UserName,
                Background = Background,
                Email = Email,
                Role = Role,
                Department = Department,
                IsOnline = IsOnline,
                Salt = Salt,
                LastLogin = LastLogin,
                DeleteRequested = DeleteRequested,
                Password = Password,
                NewPassword = NewPassword,
                ConfirmedPassword = ConfirmedPassword
            };
        }

        /// <summary>
        /// Gets a value that determines if this instance is identical to the same instance parameter.
        /// </summary>
        public bool Equals(User other) {
            bool eq = ID == other.ID &&
                string.Compare(UserName, other.UserName, false) == 0 &&
                string.Compare(Email, other.Email, false) == 0 &&
                Background.Alpha == other.Background.Alpha &&
                Background.Blue == other.Background.Blue &&
                Background.Green == other.Background.Green &&
                Background.Red == other.Background.Red &&
                string.Compare(Department, other.Department, false) == 0 &&
                DeleteRequested == other.DeleteRequested &&
                Salt == other.Salt &&
                Role == other.Role &&
                SecureStringEqual(Password, other.Password) &&
                SecureStringEqual(NewPassword, other.NewPassword) &&
                SecureStringEqual(ConfirmedPassword, other.ConfirmedPassword);
            return eq;
        }

        /// <summary>
        /// Compares the UserName to another's instance's UserName.
        /// </summary>
        public int CompareTo(User other) {
            return string.Compare(UserName, other.UserName, false);
        }

        [Browsable(false)]
        public ExtensionDataObject ExtensionData {
            get { return extensionDataField; }
            set { extensionDataField = value; }
        }

        [DataMember]
        public Color Background {
            get { return BackgroundField; }
            set {
                if (!ReferenceEquals(BackgroundField, value)) {
                    BackgroundField = value;
                    RaisePropertyChanged("Background");
                }
            }
        }

        [DataMember]
        public string Department {
            get { return DepartmentField; }
            set {
                if (!ReferenceEquals(DepartmentField, value)) {
                    DepartmentField = value;
                    RaisePropertyChanged("Department");
                }
            }
        }

        [DataMember]
        public string Email {
            get { return EmailField; }
            set {
                if (!ReferenceEquals(EmailField, value)) {
                    EmailField = value;
                    RaisePropertyChanged("Email");
                }
            }
        }

        [DataMember]
        public Guid ID {
            get { return IDField; }
            set {
                if (!IDField.Equals(value)) {
                    IDField = value;
                    RaisePropertyChanged("ID");
                }
            }
        }

        [DataMember]
        public bool IsOnline {
            get { return IsOnlineField; }
            set {
                if (!IsOnlineField.Equals(value)) {
                    IsOnlineField = value;
                    RaisePropertyChanged("IsOnline");
                }
            }
        }

        [DataMember]
        public DateTime LastLogin {
            get { return LastLoginField; }
            set {
                if (!LastLoginField.Equals(value)) {
                    LastLoginField = value;
                    RaisePropertyChanged("LastLogin");
                }
            }
        }

        [DataMember]
        public UserRole Role {
            get { return RoleField; }
            set {
                if (!RoleField.Equals(value)) {
                    RoleField = value;
                    RaisePropertyChanged("Role");
                }
            }
        }

        [DataMember]
        public byte[] Salt {
            get { return SaltField; }
            set {
                if (!ReferenceEquals(SaltField, value)) {
                    SaltField = value;
                    RaisePropertyChanged("Salt");
                }
            }
        }

        [DataMember]
        public string UserName {
            get { return UserNameField; }
            set {
                if (!ReferenceEquals(UserNameField, value)) {
                    UserNameField = value;
                    RaisePropertyChanged("UserName");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
