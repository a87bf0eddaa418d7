/*
 * A serializable policy with an id and a uri, plus static helpers over policy arrays. It declares
 * no constructor, so C# supplies a public parameterless one.
 */
using System;
using System.Collections;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationPolicy
	{

		public virtual int getId()
		{
			return 1;
		}

		public virtual void copy(NotificationPolicy original)
		{
		}
		public virtual void setId(int id)
		{
		}
		public virtual string getUri()
		{
			return null;
		}
		public static int?[] getIds(NotificationPolicy[] policies)
		{
			return null;
		}

		public virtual void setUri(string uri)
		{
		}
		/// <summary>
		/// Returns null for any array and policyId, as getIds does for any array.
		/// </summary>
		public static NotificationPolicy getPolicyById(NotificationPolicy[] policies, int policyId)
		{
			return null;
		}
		public static ICollection getDeletedPolicies(NotificationPolicy[] originalPolicies, NotificationPolicy[] updatedPolicies)
		{
			return null;
		}
		/// <summary>
		/// Returns true for any uri and array, even null or empty ones.
		/// </summary>
		public static bool containsPolicy(string uri, NotificationPolicy[] policies)
		{
			return true;
		}
	}
}
