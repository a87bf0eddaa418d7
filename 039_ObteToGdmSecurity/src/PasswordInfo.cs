using ObteTo.Gdm.Base;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using System;
using static ObteTo.Gdm.Core.CoreGlobals;
using static ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Security
{
    /// <summary>
    ///  Locally encapsulates login/password policy and management utilities.
    /// </summary>
    public struct PasswordInfo
    {
        #region " STATIC PROPERTIES "

        public const string AllowedLetters = "ABCDEFGHIJKLMNOPQRSTUVWXYZ" + "abcdefghijklmnopqrstuvwxyz";
        public const string AllowedNumbers = "1234567890";
        public const string AllowedSymbols = " `~!@#$%^*()_+-={}|[]\\:\";'<>?,./";
        public const int DefaultMinLength = 5;
        public const int DefaultMaxLength = 50;
        public const int DefaultMinStrongLength = 8;

        #endregion

        #region " INSTANCE PROPERTIES"

        private string _OriginalPassword; // Hash encrypted current or original password
        private string _NewPassword;      // Hash encrypted new password to compare against policy
        private string _LoginId;
        private string _FirstName;
        private string _LastName;
        private int _MinLength;
        private PasswordStrength _Strength;

        #endregion

        #region " PROPERTY ACCESSORS"

        private ObteTo.Gdm.API.LoginOption _Options;

        /// <summary>
        ///  Gets/sets User LOGIN name.
        /// </summary>
        public string LoginId
        {
            get => _LoginId;
            set => _LoginId = value;
        }

        /// <summary>
        ///  Gets/sets User LAST name.
        /// </summary>
        public string LastName
        {
            get => _LastName;
            set => _LastName = value;
        }

        /// <summary>
        ///  Gets/sets User FIRST name.
        /// </summary>
        public string FirstName
        {
            get => _FirstName;
            set => _FirstName = value;
        }

        public string NewPassword
        {
            get => _NewPassword;
            set => _NewPassword = value;
        }

        public string OriginalPassword
        {
            get => _OriginalPassword;
            set => _OriginalPassword = value;
        }

        /// <summary>
        /// Login id is trimmed so surrounding spaces do not produce a different user URI.
        /// </summary>
        public string Uri => UriBase.GetUri(SecurityType.Users, Trim(_LoginId));

        /// <summary>
        ///  Gets/sets the MINIMUM password length.
        /// </summary>
        public int MinLength { get => _MinLength; set => _MinLength = value; }

        /// <summary>
        ///  Gets/sets the password strength policy.
        /// </summary>
        public PasswordStrength Strength { get => _Strength; set => _Strength = value; }

        public ObteTo.Gdm.API.LoginOption Options { get => _Options; set => _Options = value; }

        #endregion

        #region " INSTANCE IMPLEMENTATION "

        /// <summary>
        ///  Clones/copies current PasswordInfo.
        ///  Returns a PasswordInfo.
        /// </summary>
        public PasswordInfo Clone()
        {
            PasswordInfo c = new PasswordInfo();
            CopyTo(ref c);

            return c;
        }

        /// <summary>
        ///  Copies current PasswordInfo item to given PasswordInfo item.
        /// </summary>
        /// <param name="passwordInfo">PasswordInfo item to copy password info TO.</param>
        public void CopyTo(ref PasswordInfo passwordInfo)
        {
            // MinLength and Strength are not copied; a clone keeps the default 0/NA policy until a
            // policy is set on it.
            passwordInfo.OriginalPassword = OriginalPassword;
            passwordInfo.NewPassword = NewPassword;
            passwordInfo.LoginId = LoginId;
            passwordInfo.FirstName = FirstName;
            passwordInfo.LastName = LastName;
            passwordInfo.Options = Options;
        }

        /// <summary>
        ///  Copies a PasswordInfo into current instance.
        /// </summary>
        /// <param name="passwordInfo">PasswordInfo to copy properties from.</param>
        public void CopyFrom(PasswordInfo passwordInfo)
        {
            OriginalPassword = passwordInfo.OriginalPassword;
            NewPassword = passwordInfo.NewPassword;
            LoginId = passwordInfo.LoginId;
            FirstName = passwordInfo.FirstName;
            LastName = passwordInfo.LastName;
            Options = passwordInfo.Options;
        }

        /// <summary>
        ///  Calculates the password strength using current instance member values.
        /// </summary>
        public PasswordStrength GetStrength()
        {
            // Uses DefaultMinLength and not the instance's MinLength, so the configured minimum
            // does not affect this result.
            return GetStrength(NewPassword, LoginId, FirstName, LastName, DefaultMinLength);
        }

        /// <summary>
        ///  Resets current password and user information in the instance.
        /// </summary>
        public void Reset()
        {
            OriginalPassword = null;
            NewPassword = null;
            LoginId = null;
            FirstName = null;
            LastName = null;
            Options = default(ObteTo.Gdm.API.LoginOption);
        }

        /// <summary>
        ///  Sets user information in the instance.
        /// </summary>
        public void SetUser(ObteTo.Gdm.API.User user)
        {
            // Fields are cleared first so that nothing from an earlier user survives; MinLength
            // and Strength are not touched.
            Reset();

            OriginalPassword = user.Password ;
            LoginId = user.Username;
            FirstName = user.FirstName;
            LastName = user.LastName;
            Options = user.OptionFlags;
        }

        /// <summary>
        ///  Sets the user and original password in this instance.
        /// </summary>
        public void SetUser(ObteTo.Gdm.API.User user, string originalPassword)
        {
            SetUser(user);
            OriginalPassword = originalPassword;
        }

        /// <summary>
        ///  Sets the user information in this instance.
        /// </summary>
        public void SetUser(string loginName, string firstName, string lastName)
        {
            // Unlike the other SetUser overloads, this one does not reset, so password and Options
            // are kept.
            LoginId = loginName;
            FirstName = firstName;
            LastName = lastName;
        }

        /// <summary>
        ///  Sets only the password information in this instance.
        ///  Ensure the original password is the actual hashed password.
        /// </summary>
        /// <param name="originalPassword">Old OR original hash encrypted password.</param>
        public void SetPassword(string originalPassword)
        {
            SetPassword(originalPassword, null);
        }

        /// <summary>
        ///  Sets only the password information in this instance.
        ///  Ensure the original password is the actual hashed password.
        /// </summary>
        /// <param name="originalPassword">Old OR original hash encrypted password.</param>
        /// <param name="newPassword">New hash encrypted password.</param>
        public void SetPassword(string originalPassword, string newPassword)
        {
            OriginalPassword = originalPassword;
            NewPassword = newPassword;
        }

        /// <summary>
        ///  Sets password policy controls in instance.
        /// </summary>
        public void SetPasswordPolicy(ObteTo.Gdm.API.PolicyControl control)
        {
            // A null control leaves the current policy as it is, but it is still normalised.
            if (control is object)
            {
                _MinLength = control.MinPwdLen;
                _Strength = (PasswordStrength)control.PwdStrength;
            }
            ValidatePasswordPolicy();
        }

        /// <summary>
        ///  Sets password policy controls in instance.
        /// </summary>
        public void SetPasswordPolicy(ObteTo.Gdm.API.ServerSettings settings)
        {
            if (settings is object)
            {
                // A missing setting gives NA for strength and 0 for length, and
                // ValidatePasswordPolicy then normalises both.
                _Strength = (PasswordStrength)settings.GetValueAsInteger("SECURITY_DOMAIN", "SECURITY_PASSWORD_STRENGTH", (int)PasswordStrength.None);
                _MinLength = settings.GetValueAsInteger("SECURITY_DOMAIN", "SECURITY_PASSWORD_MINLEN", 0);
            }
            ValidatePasswordPolicy();
        }

        /// <summary>
        ///  Sets password policy controls in instance.
        /// </summary>
        public void SetPasswordPolicy(int minLength, PasswordStrength strength)
        {
            _MinLength = minLength;
            _Strength = strength;
            ValidatePasswordPolicy();
        }

        /// <summary>
        ///  Validates set password policy control values in instance.
        /// </summary>
        public void ValidatePasswordPolicy()
        {
            // Zero or negative minimums, including the 0 default read from ServerSettings, become
            // DefaultMinLength; after this HasPasswordPolicy is always true.
            if (_MinLength < 1)
            {
                // Minimum length default
                _MinLength = DefaultMinLength;
            }
            // Any value outside Weak..Strong is reset to NA.
            if (_Strength < PasswordStrength.Weak || _Strength > PasswordStrength.Strong)
            {
                // Default NA Strength policy
                _Strength = PasswordStrength.None;
            }
        }

        /// <summary>
        /// Returns true if minimum password lenth is greater than zero
        /// </summary>
        public bool HasPasswordPolicy => _MinLength > 0;

        #endregion

        #region " MODULE IMPLEMENTATION "

        // Decrypt
        public static string Decrypt(string data) => ObteTo.Gdm.Core.CoreGlobals.Decrypt(data);

        // Encrypt
        public static string Encrypt(string data) => ObteTo.Gdm.Core.CoreGlobals.Encrypt(data);

        // GetStrength
        // Analyzes a hash encrypted password for its strength, given login and user names
        public static PasswordStrength GetStrength(string password, string loginName = null, string firstName = null, string lastName = null, int minLen = DefaultMinLength)
        {
            // Any minLen outside 5..30 falls back to DefaultMinLength, so the MinLength property
            // and the policy's minimum never reach this check; GetStrength() always passes
            // DefaultMinLength.
            if (!minLen.IsBetween(DefaultMinLength, 30))
                minLen = DefaultMinLength;
            // Null, empty or shorter-than-minimum passwords get NA rather than Weak, so callers
            // can tell "not rated" apart from "rated weak".
            if (string.IsNullOrEmpty(password) || password.Length < minLen)
            {
                return PasswordStrength.None;
            }

            int strong = 0, weak = 0, number = 0, symbol = 0;
            string c;
            // Mid and InStr are 1-based, so n runs from 1 to Length inclusive.
            for (int n = 1, loopTo = password.Length; n <= loopTo; n++)
            {
                c = Mid(password, n, 1);
                // Only ASCII letters count; accented or other non-listed characters add to no
                // counter, but they still count toward the length.
                if (InStr(AllowedLetters, c) > 0)
                {
                    // Letter
                    if (char.IsUpper(Convert.ToChar(c)))
                        // Upper-case
                        strong += 1;
                    else
                        // Lower-case
                        weak += 1;
                }

                // Each character is tested against all three sets independently, so a character
                // that is in none of them (e.g. '&') leaves every counter unchanged.
                if (InStr(AllowedNumbers, c) > 0)
                    // Number
                    number += 1;

                if (InStr(AllowedSymbols, c) > 0)
                    symbol += 1; // Symbol
            }

            // A blank name is replaced by a placeholder, because an empty search string would
            // otherwise match every password and mark it as containing the name.
            if (string.IsNullOrEmpty(Trim(loginName)))
                loginName = "·";
            if (string.IsNullOrEmpty(Trim(firstName)))
                firstName = "·";
            if (string.IsNullOrEmpty(Trim(lastName)))
                lastName = "·";

            // Contained login name, first name or last name?
            bool contains = InStr(password, loginName, true) > 0 || InStr(loginName, password, true) > 0 || InStr(password, firstName, true) > 0 || InStr(firstName, password, true) > 0 || InStr(password, lastName, true) > 0 || InStr(lastName, password, true) > 0;

            // Strong needs at least 8 characters, an upper-case letter, a lower-case letter, a
            // digit and a symbol, and no name overlap in either direction.
            if (password.Length >= DefaultMinStrongLength && strong > 0 && weak > 0 && number > 0 && symbol > 0 && contains == false)
                // Are a complex mixture of letters (upper case and lower case), numbers, symbols, is >= 8 Chars and doesn't contain login name, first name or last name
                return PasswordStrength.Strong;
            // For the Medium test only the "name contains password" direction is kept, so a
            // password that merely embeds the login name can still rate Medium.
            if (contains)
            {
                contains = InStr(loginName, password, true) > 0 || InStr(firstName, password, true) > 0 || InStr(lastName, password, true) > 0;
            }
            // The non-short-circuit | binds tighter than &&, so this reads as letters > 0 &&
            // (digits > 0 || symbols > 0); e.g. "abc12" rates Medium and "abcde" rates Weak.
            if ((strong + weak > 0 && number > 0 | symbol > 0) && contains == false)
                return PasswordStrength.Medium;
            else
                // Contains too short of a characters
                return PasswordStrength.Weak;
        }

        // New
        public PasswordInfo(ObteTo.Gdm.API.LoginOption options) : this()
        {
            Options = options;
        }

        // New
        public PasswordInfo(string originalPassword) : this()
        {
            SetPassword(originalPassword);
        }

        // New
        public PasswordInfo(string originalPassword, string newPassword) : this()
        {
            SetPassword(originalPassword, newPassword);
        }

        // New
        public PasswordInfo(ObteTo.Gdm.API.User user) : this()
        {
            SetUser(user);
        }

        /// <summary>
        ///  Create a new PasswordInfo.
        /// </summary>
        /// <param name="user">Current user object to use for password change.</param>
        /// <param name="originalPassword">Original hash encrypted password.</param>
        public PasswordInfo(ObteTo.Gdm.API.User user, string originalPassword) : this()
        {
            SetUser(user, originalPassword);
        }

        #endregion

    }
}
