/*
 * Keeps an OpenID access token, refresh token and their expiry times in memory, and mirrors the
 * two token strings to a JSON file under the user's application data folder. Init restores state
 * from that file, reading the expiry times and username back out of the JWTs themselves.
 * UpdateToken takes expiry times from the caller and rewrites the file. Both build the file path
 * from the IdP authority and hint, so the same pair must be passed to each for a cached token to
 * be found again. Every public method logs and swallows its exceptions.
 */
using ObteTo.Gdm.Base;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Security.Claims;

namespace ObteTo.Gdm.OpenID.Tokens
{
    internal class CachedAccessTokenHandler
    {
        #region Fields


        private const string UsernameClaimProperty = "preferred_username";

        #endregion


        #region Public Properties


        /// <summary>
        /// Starting at DateTime.MinValue keeps AccessTokenValid false until Init or UpdateToken
        /// sets a later time.
        /// </summary>
        public DateTime AccessTokenValidUntil { get; private set; } = DateTime.MinValue;
        public DateTime RefreshTokenValidUntil { get; private set; } = DateTime.MinValue;
        public string Username { get; private set; }
        public string AccessToken { get; private set; } = string.Empty;


        /// <summary>
        /// Checks if the access token can be used (it is still valid).
        /// </summary>
        public bool AccessTokenValid => DateTime.UtcNow < AccessTokenValidUntil;


        /// <summary>
        /// ClearCache does not reset this or Username, so both survive a cache clear.
        /// </summary>
        public string RefreshToken { get; private set; }


        #endregion


        #region Methods


        /// <summary>
        /// Initialises based on IdP + username (as a hint).
        /// </summary>
        /// <param name="hint">Username</param>
        public void Init(string idpAuthority, string hint)
        {
            try
            {
                // See if the access token file exists - try to restore it if it does:
                string tokenFileName = GetTokenFileName(idpAuthority, hint);
                // With no file, every property keeps its current value, so a first run leaves the
                // token empty and invalid.
                if (File.Exists(tokenFileName))
                {
                    using (StreamReader fileR = File.OpenText(tokenFileName))
                    {
                        // Expects the flat string object written by UpdateToken. A missing key or
                        // unreadable JSON throws before any property is assigned, so a bad file
                        // leaves state untouched.
                        Dictionary<string, string> keys = JsonConvert.DeserializeObject<Dictionary<string, string>>(fileR.ReadToEnd());
                        string accessToken = keys["accessToken"];
                        string refreshToken = keys["refreshToken"];
                        JwtSecurityToken accessJwt = new JwtSecurityToken(accessToken);
                        // The refresh token must also be a JWT, or this constructor throws and
                        // nothing is restored.
                        JwtSecurityToken refreshJwt = new JwtSecurityToken(refreshToken);

                        // ValidTo is in UTC, matching the DateTime.UtcNow comparison in
                        // AccessTokenValid.
                        AccessTokenValidUntil = accessJwt.ValidTo;
                        RefreshTokenValidUntil = refreshJwt.ValidTo;

                        AppLogger.Add($"Init:- {nameof(AccessTokenValidUntil)}: {AccessTokenValidUntil}");
                        AppLogger.Add($"Init:- {nameof(RefreshTokenValidUntil)}: {RefreshTokenValidUntil}");

                        AccessToken = accessToken;
                        RefreshToken = refreshToken;
                        // The claim type is matched case-insensitively, and Username becomes null
                        // when no such claim exists.
                        Username = accessJwt.Claims.FirstOrDefault(c => string.Compare(c.Type, UsernameClaimProperty, StringComparison.OrdinalIgnoreCase) == 0)?.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                AppLogger.Add(ex, $@"{nameof(CachedAccessTokenHandler)}::{nameof(Init)}");
            }
        }

        /// <summary>
        /// Sets the expiry to Min date.
        /// </summary>
        public void ClearCache()
        {
            try
            {
                AccessTokenValidUntil = DateTime.MinValue;
                RefreshTokenValidUntil = DateTime.MinValue;
                AccessToken = string.Empty;
            }
            catch (Exception ex)
            {
                AppLogger.Add(ex, $@"{nameof(CachedAccessTokenHandler)}::{nameof(ClearCache)}");
            }
        }

        /// <summary>
        /// Refreshes the in-memory and file copy of the access token.
        /// 1. Decodes username from access token
        /// </summary>
        /// <param name="accessToken"></param>
        /// <param name="refreshToken"></param>
        public void UpdateToken(string accessToken, DateTime accessTokenExpiration, string refreshToken, DateTime refreshTokenExpiration, string idpAuthority, string hint)
        {
            try
            {
                AppLogger.Add($@"Updating Token");
                // Parsed only to read the username. A malformed token throws here, before any
                // property changes.
                JwtSecurityToken accessJwt = new JwtSecurityToken(accessToken);

                // Unlike Init, expiries come from the caller. The file keeps only the token
                // strings, so after a restart Init recomputes the expiries from the tokens' own
                // exp values.
                AccessTokenValidUntil = accessTokenExpiration;
                RefreshTokenValidUntil = refreshTokenExpiration;
                AccessToken = accessToken;
                RefreshToken = refreshToken;
                Username = accessJwt.Claims.FirstOrDefault(c => string.Compare(c.Type, UsernameClaimProperty, StringComparison.OrdinalIgnoreCase) == 0)?.Value;

                // Update the file copy...
                JObject jTokens = new JObject();
                jTokens["accessToken"] = accessToken;
                jTokens["refreshToken"] = refreshToken;

                // Overwrites any earlier file for the same authority and hint. If writing fails,
                // the in-memory values above are already updated.
                using (StreamWriter fileW = new StreamWriter(GetTokenFileName(idpAuthority, hint)))
                {
                    fileW.Write(jTokens.ToString());
                    AppLogger.Add($@"{nameof(UpdateToken)}: {nameof(AccessTokenValidUntil)}: {AccessTokenValidUntil}");
                }
            }
            catch (Exception ex)
            {
                AppLogger.Add(ex, $@"{nameof(CachedAccessTokenHandler)}::{nameof(UpdateToken)}");
            }
        }


        #region Helpers


        /// <summary>
        /// Remove chars that are not allowed in file names
        /// </summary>
        /// <param name="origFileName"></param>
        /// <returns></returns>
        private static string SanatizeFileName(string origFileName)
        {
            char[] invalid = Path.GetInvalidFileNameChars();
            // On Windows, "a:b//c." splits on ':' and '/' into "a", "b" and "c.". The empty piece
            // between the slashes is dropped, the pieces are joined as "a_b_c.", and the trailing
            // dot is trimmed to give "a_b_c".
            var newName = string.Join("_", origFileName.Split(invalid, StringSplitOptions.RemoveEmptyEntries)).TrimEnd('.');
            return newName;
        }

        /// <summary>
        /// Gets the filename.
        /// </summary>
        private static string GetTokenFileName(string idp, string hint)
        {
            // Creating the folder on every call lets both the read in Init and the write in
            // UpdateToken rely on it existing.
            string tokenPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Obteto");
            if (!Directory.Exists(tokenPath))
            {
                Directory.CreateDirectory(tokenPath);
            }
            // A null hint contributes nothing to the concatenation, giving a name like
            // "idp__access.tok" before sanitising.
            string fileName = $"{idp + '_' + hint}_access.tok";
            string sanitized = SanatizeFileName(fileName);

            // Remove characters not suitable for a file name.
            return Path.Combine(tokenPath, sanitized);
        }


        #endregion


        #endregion
    }
}
