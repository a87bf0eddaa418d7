using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using ObteTo.Gdm.OpenID;
	
namespace ObteTo.Gdm.API
{
	/// <summary>
	/// Defines the options for authentication method.
	/// </summary>
	[System.Runtime.InteropServices.Guid("4A385AD5-9639-4D40-936C-FCF30419D20F")]
	[Serializable]	
	public enum AuthenticationMethod : int
	{
		/// <summary>
		/// Windows based authentication.
		/// </summary>
		Windows = 0,

		/// <summary>
		/// Gdm based authentication.
		/// </summary>
		Veldelia = 1,

		/// <summary>
		/// IPAddress based authentication.
		/// </summary>
		IpAddress = 2,

        /// <summary>
        /// Openid based authentication.
        /// </summary>
        OpenId = 3,

        /// <summary>
        /// Ixdevia based authentication
        /// </summary>
        Ixdevia = 4
    }
}
