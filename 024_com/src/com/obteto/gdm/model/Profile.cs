/*
 * Extends ProfileInfo with versions, events, identities, lookup by name or id, and default-version
 * helpers. Every method here ignores its arguments. Mutators, copy and both constructors have
 * empty bodies, and every lookup returns null, so a version added through addNewVersion is not
 * found by getVersion or getVersionById.
 */
using System;

namespace com.obteto.gdm.model
{
	
	[Serializable()]
	public class Profile:ProfileInfo, java.io.Serializable
	{
		public virtual void  initializeIDsToZero()
		{
			
		}
		public Profile(Profile p)
		{
			
		}
		public Profile()
		{
			
		}
		public virtual void  copy(Profile p)
		{
			
		}
		public virtual java.util.Collection events()
		{
			return null;
		}
		public virtual java.lang.String getVersionName(com.lorvidex.gdm.URI profileURI, Profile profile, com.obteto.gdm.template.core.Template template)
		{
			return null;
		}
		public virtual java.util.Collection identities()
		{
			return null;
		}
		public virtual com.obteto.types.type.DataType getProfileType()
		{
			return null;
		}
		public virtual com.obteto.types.identity.Identity[] getIdentities()
		{
			return null;
		}
		public virtual void  setIdentities(com.obteto.types.identity.Identity[] identities)
		{
		}
		/// <summary>
		/// p is not dereferenced, so a null profile raises nothing, and the instance setIdentities
		/// is not called.
		/// </summary>
		public static void  setIdentities(Profile p, com.obteto.types.identity.Identity[] ids)
		{
		}
		public virtual java.util.Collection versions()
		{
			return null;
		}
		public virtual Version[] getVersions()
		{
			return null;
		}
		public virtual void  setVersions(Version[] newVersions)
		{
		}
		public virtual void  addNewVersion(Version newVersion)
		{
		}
		public virtual com.obteto.@event.Event[] getEvents()
		{
			return null;
		}
		public virtual void  setEvents(com.obteto.@event.Event[] newEvents)
		{
		}
		/// <summary>
		/// pDebug is not consulted: getVersion("x", true) and getVersion("x") both return null.
		/// </summary>
		public virtual Version getVersion(java.lang.String name, bool pDebug)
		{
			return null;
		}
		public virtual Version getVersion(Version[] versions, java.lang.String name, bool pDebug)
		{
			return null;
		}
		
		public virtual Version getVersion(java.lang.String name)
		{
			return null;
		}
		public virtual Version getVersion(Version[] versions, java.lang.String name)
		{
			return null;
		}
		public virtual Version getDefaultVersionAsObject()
		{
			return null;
		}
		public virtual com.obteto.types.type.PropertyItem getProfilePropertyByName(java.lang.String name)
		{
			return null;
		}
		public virtual com.obteto.types.type.PropertyItem getProfilePropertyByName(com.obteto.types.type.PropertyItem[] propertyItem, java.lang.String propertyName)
		{
			return null;
		}
		/// <summary>
		/// versionId is not matched against anything, and getVersions itself returns null, so no id
		/// finds a version.
		/// </summary>
		public virtual Version getVersionById(int versionId)
		{
			return null;
		}
		public virtual java.lang.String getDefaultVersionName(com.obteto.gdm.template.core.Template template)
		{
			return null;
		}
		public static Profile getProfileByName(Profile[] profiles, java.lang.String name)
		{
			return null;
		}
	}
}
