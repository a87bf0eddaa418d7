/*
 * A serializable user account with contact and organisation details, username, password forms,
 * authentication type, audit flag and login expiry. The object keeps none of them. Each setter
 * discards its value, string and date getters return null, getId and getAuthenticationType return
 * 1, and every boolean method returns true. So any user reads as audit-disabled, passing both
 * authentication checks and login-expired all at once, whatever was set.
 */
using System;
using java.util;
namespace com.obteto.security
{
    public class User : java.io.Serializable
    {
        /// <summary>
        /// Returns true for any two strings, null included.
        /// </summary>
        public static bool V(java.lang.String p1, java.lang.String p2)
        {
            return Convert.ToBoolean(1);
        }
        public int getId()
        {
            return 1;
        }
        /// <summary>
        /// Returns null whatever user is passed; nothing is copied in either direction.
        /// </summary>
        public User copy(User p1)
        {
            return null;
        }
        public void setId(int p1)
        {
        }
        public java.lang.String getEmail()
        {
            return null;
        }
        public void setEmail(java.lang.String p1)
        {
        }
        public java.lang.String getUsername()
        {
            return null;
        }
        public void setUsername(java.lang.String p1)
        {
        }
        public java.lang.String getFirstName()
        {
            return null;
        }
        public void setFirstName(java.lang.String p1)
        {
        }
        public java.lang.String getLastName()
        {
            return null;
        }
        public void setLastName(java.lang.String p1)
        {
        }
        public java.lang.String getCompany()
        {
            return null;
        }
        public void setCompany(java.lang.String p1)
        {
        }
        public java.lang.String getDepartment()
        {
            return null;
        }
        public void setDepartment(java.lang.String p1)
        {
        }
        /// <summary>
        /// getPassword and getPlainTextPassword both return null, and the three password setters
        /// (plain, encrypting and raw) all keep nothing, so no form of the password can be read
        /// back.
        /// </summary>
        public java.lang.String getPassword()
        {
            return null;
        }
        public void setPasswordAsPlainText(java.lang.String p1)
        {
        }
        public java.lang.String getPlainTextPassword()
        {
            return null;
        }
        public void setPasswordAndEncrypt(java.lang.String p1)
        {
        }
        public void setPassword(java.lang.String p1)
        {
        }
        public int getAuthenticationType()
        {
            return 1;
        }
        public void setAuthenticationType(int p1)
        {
        }
        public bool getAuditDisabled()
        {
            return Convert.ToBoolean(1);
        }
        public void setAuditDisabled(bool p1)
        {
        }
        public java.lang.String getTelephoneDirect()
        {
            return null;
        }
        public void setTelephoneDirect(java.lang.String p1)
        {
        }
        public java.lang.String getMobile()
        {
            return null;
        }
        public void setMobile(java.lang.String p1)
        {
        }
        public java.lang.String getManagerName()
        {
            return null;
        }
        public void setManagerName(java.lang.String p1)
        {
        }
        public java.lang.String getJobFunction()
        {
            return null;
        }
        public void setJobFunction(java.lang.String p1)
        {
        }
        /// <summary>
        /// True, and the authentication check that follows is also true, so here the two are not
        /// exclusive.
        /// </summary>
        public bool isWindowsAuthenticated()
        {
            return Convert.ToBoolean(1);
        }
        public bool isVeldeliaAuthenticated()
        {
            return Convert.ToBoolean(1);
        }
        public java.util.Date getLoginExpiryTime()
        {
            return null;
        }
        public void setLoginExpiryTime(java.util.Date p1)
        {
        }
        /// <summary>
        /// True whatever setLoginExpiryTime was given, since no expiry date is held and no
        /// comparison with the current time is made.
        /// </summary>
        public bool isUserLoginExpired()
        {
            return Convert.ToBoolean(1);
        }
        /// <summary>
        /// Returns null for any string.
        /// </summary>
        public static java.lang.String P(java.lang.String p1)
        {
            return null;
        }


    }
}
